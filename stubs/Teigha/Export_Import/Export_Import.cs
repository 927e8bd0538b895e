// Stand-in for Teigha.Export_Import.Export_Import (ODA Teigha .NET API; the PDF export module); not the real product.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TD_PDF_2D_EXPORT;

namespace Teigha.Export_Import
{
  public static partial class Export_Import
  {
    /// <summary>
    /// Writes a minimal valid PDF to the parameters' output stream: one empty page per exported layout (at least one),
    /// each at the paper size of the page parameters in the same place (else the last ones, else A4).
    /// </summary>
    public static unsafe void ExportPDF(mPDFExportParams pParams)
    {
      PDFExportParams* p = pParams.GetImpObj();
      var stream = (Teigha.Runtime.StreamBuf)Teigha.Runtime.RXObject.Create(new IntPtr(p->m_pOutputStream), false);
      if (stream == null) throw new Teigha.Runtime.Exception(Teigha.Runtime.ErrorStatus.InvalidInput, "No output stream");

      int pageCount = Math.Max(1, pParams.Layouts.Count);
      OdGsPageParams* pages = NativeModule.PageParamsBegin(&p->m_PageParams);
      int paramCount = (int)(NativeModule.PageParamsEnd(&p->m_PageParams) - pages);

      var objects = new List<string>
      {
        "<< /Type /Catalog /Pages 2 0 R >>",
        "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(3, pageCount).Select(i => i + " 0 R")) + "] /Count " + pageCount + " >>",
      };
      // Every page is left blank, unlike the real PDF export, which draws the content of each
      // exported layout.
      for (int i = 0; i < pageCount; i++)
      {
        double width = 210, height = 297;
        if (paramCount > 0)
        {
          OdGsPageParams* page = pages + Math.Min(i, paramCount - 1);
          width = page->m_dPaperWidth;
          height = page->m_dPaperHeight;
        }
        objects.Add(string.Format(CultureInfo.InvariantCulture, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] >>",
          width / 25.4 * 72, height / 25.4 * 72));
      }

      int version = (int)p->m_versions;
      var pdf = new StringBuilder("%PDF-" + (version / 10) + "." + (version % 10) + "\n");
      var offsets = new List<int>();
      for (int i = 0; i < objects.Count; i++)
      {
        offsets.Add(pdf.Length);
        pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
      }
      int xref = pdf.Length;
      pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
      foreach (int offset in offsets) pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
      pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");

      byte[] bytes = Encoding.ASCII.GetBytes(pdf.ToString());
      stream.Stream.Write(bytes, 0, bytes.Length);
      stream.Stream.Flush();
    }
  }
}
