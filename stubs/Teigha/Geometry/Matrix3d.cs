// Stand-in for Teigha.Geometry.Matrix3d (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.Geometry
{
  /// <summary>4x4 affine matrix, row-major, acting on column vectors (p' = M p).</summary>
  public partial struct Matrix3d
  {
    readonly double[] m_e;

    public Matrix3d(double[] data)
    {
      if (data == null || data.Length != 16) throw new ArgumentException("16 values expected", nameof(data));
      m_e = (double[])data.Clone();
    }

    /// <summary>
    /// Here a default Matrix3d, whose array is null, acts as the identity; in the library a default
    /// Matrix3d has all sixteen entries zero.
    /// </summary>
    double[] E => m_e ?? IdentityData();

    static double[] IdentityData() => new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };

    public static Matrix3d Identity => new Matrix3d(IdentityData());

    public double this[int row, int column] => E[row * 4 + column];

    public double[] ToArray() => (double[])E.Clone();

    public static Matrix3d Displacement(Vector3d v) =>
      new Matrix3d(new double[] { 1, 0, 0, v.X, 0, 1, 0, v.Y, 0, 0, 1, v.Z, 0, 0, 0, 1 });

    public static Matrix3d Scaling(double scale, Point3d center)
    {
      double t = 1 - scale;
      return new Matrix3d(new double[] { scale, 0, 0, t * center.X, 0, scale, 0, t * center.Y, 0, 0, scale, t * center.Z, 0, 0, 0, 1 });
    }

    /// <summary>Rotation by angle (radians, right hand about axis) around the axis through center.</summary>
    public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
    {
      Vector3d u = axis.GetNormal();
      double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
      double x = u.X, y = u.Y, z = u.Z;
      var r = new Matrix3d(new double[]
      {
        t * x * x + c, t * x * y - s * z, t * x * z + s * y, 0,
        t * x * y + s * z, t * y * y + c, t * y * z - s * x, 0,
        t * x * z - s * y, t * y * z + s * x, t * z * z + c, 0,
        0, 0, 0, 1,
      });
      Vector3d o = center.GetAsVector();
      return Displacement(o) * r * Displacement(-o);
    }

    public static Matrix3d operator *(Matrix3d a, Matrix3d b)
    {
      double[] r = new double[16], x = a.E, y = b.E;
      for (int i = 0; i < 4; i++)
        for (int j = 0; j < 4; j++)
          r[i * 4 + j] = x[i * 4] * y[j] + x[i * 4 + 1] * y[4 + j] + x[i * 4 + 2] * y[8 + j] + x[i * 4 + 3] * y[12 + j];
      return new Matrix3d(r);
    }

    public static Point3d operator *(Matrix3d m, Point3d p)
    {
      double[] e = m.E;
      double w = e[12] * p.X + e[13] * p.Y + e[14] * p.Z + e[15];
      return new Point3d((e[0] * p.X + e[1] * p.Y + e[2] * p.Z + e[3]) / w,
        (e[4] * p.X + e[5] * p.Y + e[6] * p.Z + e[7]) / w,
        (e[8] * p.X + e[9] * p.Y + e[10] * p.Z + e[11]) / w);
    }

    public static Vector3d operator *(Matrix3d m, Vector3d v)
    {
      double[] e = m.E;
      return new Vector3d(e[0] * v.X + e[1] * v.Y + e[2] * v.Z, e[4] * v.X + e[5] * v.Y + e[6] * v.Z, e[8] * v.X + e[9] * v.Y + e[10] * v.Z);
    }

    public Matrix3d PostMultiplyBy(Matrix3d right) => this * right;

    /// <summary>Inverse by Gauss-Jordan elimination with partial pivoting.</summary>
    public Matrix3d Inverse()
    {
      double[] a = ToArray(), inv = IdentityData();
      for (int col = 0; col < 4; col++)
      {
        int pivot = col;
        for (int r = col + 1; r < 4; r++)
          if (Math.Abs(a[r * 4 + col]) > Math.Abs(a[pivot * 4 + col])) pivot = r;
        if (a[pivot * 4 + col] == 0) throw new InvalidOperationException("Matrix is singular");
        if (pivot != col)
          for (int k = 0; k < 4; k++)
          {
            double t = a[col * 4 + k]; a[col * 4 + k] = a[pivot * 4 + k]; a[pivot * 4 + k] = t;
            t = inv[col * 4 + k]; inv[col * 4 + k] = inv[pivot * 4 + k]; inv[pivot * 4 + k] = t;
          }
        double d = a[col * 4 + col];
        for (int k = 0; k < 4; k++) { a[col * 4 + k] /= d; inv[col * 4 + k] /= d; }
        for (int r = 0; r < 4; r++)
        {
          if (r == col) continue;
          double f = a[r * 4 + col];
          if (f == 0) continue;
          for (int k = 0; k < 4; k++) { a[r * 4 + k] -= f * a[col * 4 + k]; inv[r * 4 + k] -= f * inv[col * 4 + k]; }
        }
      }
      return new Matrix3d(inv);
    }

    public override bool Equals(object obj)
    {
      if (!(obj is Matrix3d m)) return false;
      for (int i = 0; i < 16; i++)
        if (E[i] != m.E[i]) return false;
      return true;
    }

    public override int GetHashCode()
    {
      int h = 17;
      foreach (double d in E) h = h * 31 + d.GetHashCode();
      return h;
    }

    internal unsafe Matrix3d(OdGeMatrix3d* native)
    {
      m_e = new double[16];
      for (int i = 0; i < 16; i++) m_e[i] = ((double*)native)[i];
    }

    public static unsafe void ToNative(OdGeMatrix3d* native, Matrix3d matrix)
    {
      for (int i = 0; i < 16; i++) ((double*)native)[i] = matrix.E[i];
    }
  }
}
