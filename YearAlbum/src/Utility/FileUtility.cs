/*
 * Finds the first free numbered file name in a folder by trying prefix0.ext, then prefix1.ext and
 * so on, until File.Exists no longer finds a file. If the folder is not empty and a0.jpg and
 * a1.jpg already exist there, it returns folder\a2.jpg.
 */
using System.IO;

namespace YearAlbum.Utility
{
  internal class FileUtility
  {
    public static string CreateFilePath(string folderPath, string prefix, string extention)
    {
      string returnStr = "";
      NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0001);
      try
      {
        // An empty string comes back when the folder or extension is null or empty, and the
        // finally block still writes its debug log.
        if ((string.IsNullOrEmpty(folderPath)) || 
          (string.IsNullOrEmpty(extention)))
        {
          return returnStr;
        }
        // A null prefix is treated as empty, so names become bare counters such as 0.png.
        if (prefix == null)
          prefix = string.Empty;

        int counter = 0;
        returnStr = folderPath + @"\" + prefix + counter + "." + extention;
        while (File.Exists(returnStr))
        {
          counter++;
          returnStr = folderPath + @"\" + prefix + counter + "." + extention;
        }

        return returnStr;
      }
      finally
      {
        NorsaVex.Log.LogWriterCS.Instance.WriteLog(NorsaVex.Interfaces.LogLevel.Debug, NorsaVex.Interfaces.LogMessage.lb0002);
      }
    }


  }
}
