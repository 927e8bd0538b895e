// Stand-in for Teigha.DatabaseServices.Table (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Table : Entity
  {
    int m_rows, m_columns;

    public void SetSize(int numRows, int numColumns)
    {
      m_rows = numRows;
      m_columns = numColumns;
    }

    internal int NumRows => m_rows;

    internal int NumColumns => m_columns;

    public RowsCollection Rows => new RowsCollection(this);

    public ColumnsCollection Columns => new ColumnsCollection(this);
  }
}
