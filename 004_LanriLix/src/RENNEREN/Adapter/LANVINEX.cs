using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Teigha.DatabaseServices;
using TDF;
using TDF.Model;
using RENNEREN.Adapter.Lanvinex.Extensions;
using RENNEREN.Adapter.Lanvinex.Models;
using RENNEREN.Adapter.Lanvinex.Utils;

namespace RENNEREN.Adapter
{
    public class LANVINEX
    {
        public static void Save(Database database)
        {
           string filePath = database.Filename;
           
           // The database must already exist on disk under its Filename.
           if (!File.Exists(filePath))
           {
               throw new FileNotFoundException("The specified DWG file was not found.", filePath);
           }
           
           try
           {
               using (var tdFile = new TDFile(filePath, "Drawing"))
               {
                   // Version 데이터 추가
                   byte[] version = System.Text.Encoding.Unicode.GetBytes(
                       GetXMLString(new RENNEREN.Adapter.Lanvinex.Models.Version()));
                   // StringWriter reports UTF-16, so the XML declaration says utf-16, which
                   // matches the bytes from Encoding.Unicode.
                   tdFile.AddItem("Version", version);
                   
                   // Header 데이터 추가  
                   byte[] header = System.Text.Encoding.Unicode.GetBytes(
                       GetXMLString(new RENNEREN.Adapter.Lanvinex.Models.Header()));
                   tdFile.AddItem("Header", header);
                   
                   TDGroup layoutListGroup = tdFile.AddGroup("LayoutList");
                   int layoutCount = 0;

                   database.LoopLayout(layout =>
                   {
                       // layoutCount is raised only after a layout's items are added, so the
                       // groups are numbered Layout_0, Layout_1, … in visiting order.
                       string layoutGroupName = "Layout_" + layoutCount.ToString();
                       TDGroup layoutGroup = layoutListGroup.AddGroup(layoutGroupName);

                       var layoutModel = new RENNEREN.Adapter.Lanvinex.Models.Layout();
                       layoutModel.Load(layout, null, RENNEREN.Adapter.Lanvinex.Models.Preview.ImageType.Empty);

                       // Layout 정보 추가
                       byte[] xmlbinary = System.Text.Encoding.Unicode.GetBytes(GetXMLString(layoutModel));
                       layoutGroup.AddItem("Layout", xmlbinary);

                       // Only the active tab's preview is written, once at file level, and only
                       // when its bitmap bytes are present.
                       if (layoutModel.IsTabActive)
                       {
                           if (null != layoutModel.Preview && null != layoutModel.Preview.BitmapImageBinary)
                           {
                               tdFile.AddItem("Preview", layoutModel.Preview.BitmapImageBinary);
                           }
                       }

                       // Frame 정보 추가
                       TDGroup itemGroup = layoutGroup.AddGroup("FrameList");
                       for (int i = 0; i < layoutModel.Frames.Count; i++)
                       {
                           var frame = layoutModel.Frames[i];
                           if (frame != null)
                           {
                               string itemName = "Frame_" + i.ToString();
                               // Names use the list index, so null frames leave gaps in the
                               // numbering, e.g. Frame_0, Frame_2 when Frames[1] is null.
                               byte[] xmlBinary = System.Text.Encoding.Unicode.GetBytes(GetXMLString(frame));
                               itemGroup.AddItem(itemName, xmlBinary);
                           }
                       }

                       layoutCount++;
                       return true;
                   });
               }
           }
           catch
           {
               throw;
           }
        }

        /// <summary>
        /// data를 XML문자열으로 반환한다.
        /// </summary>
        /// <param name="data">데이터</param>
        /// <returns>변환된 문자열</returns>
        private static string GetXMLString(object data)
        {
            String xmlStr = string.Empty;
            using (StringWriter stringWriter = new StringWriter())
            {
                // The runtime type is used, so all members of the actual model class are
                // serialized; a null data throws here.
                XmlSerializer serializer = new XmlSerializer(data.GetType());
                serializer.Serialize(stringWriter, data);
                xmlStr = stringWriter.ToString();
            }
            return xmlStr;
        }
    }
}
