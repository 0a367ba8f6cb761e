/*
 * Holds static download settings that stay null until Init sets them. Init points the download
 * path at the system temp folder and sets the server address.
 */
namespace PriroTia.jaltezo.io.data
{
  class Predefinitions
  {
    public static string PD_DOWNLOAD_SERVER_URI;
    public static string PD_DOWNLOAD_PATH;
    public static string PD_REMOTE_HOST;
    public static string PD_MODE_STRING;

    public static void Init()
    {
      PD_MODE_STRING = "";
      PD_DOWNLOAD_SERVER_URI = "http://downloads.example:8082/updates/";
      PD_DOWNLOAD_PATH = System.IO.Path.GetTempPath() + "\\";
      PD_REMOTE_HOST = "downloads.example:8082";
    }
  
  }
}
