/*
 * Wraps FtpWebRequest for one FTP server with a working directory kept on the client side.
 * InitFtpRequest builds each request URI from the host, port, working directory and object path,
 * with passive mode and the stored credentials. ChangeDirectory and CreateDirectory only change
 * that stored path; no CWD command is sent. CreateDirectory, Exists and UploadFile report their
 * outcome as a bool and swallow transfer errors. UploadString writes the text to a temporary file
 * and uploads that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace PriroTia.jaltezo.lg.sys.support
{
  class FtpIo
  {
    string host;
    int port;
    string userName;
    string pass;
    string currWorkDir = "/";

    public FtpIo(string host, int port, string user, string pass)
    {
      this.host = host;
      this.port = port;
      this.userName = user;
      this.pass = pass;
    }

    FtpWebRequest InitFtpRequest(string objectPath)
    {
      // An empty path throws IndexOutOfRangeException here.
      if (objectPath[0] == '/')
      {
        objectPath = objectPath.Remove(0, 1);
      }

      if (!String.IsNullOrEmpty(currWorkDir) && currWorkDir[0] == '/')
      {
        currWorkDir = currWorkDir.Remove(0, 1);
      }

      objectPath = String.Join("/", new string[] { currWorkDir, objectPath });

      FtpWebRequest request;
      request = (FtpWebRequest)WebRequest.Create(
      String.Format("ftp://{0}:{1}/{2}", host, port, objectPath));
      request.UsePassive = true;
      request.Credentials = new NetworkCredential(userName, pass);
      return request;
    }

    public void ChangeDirectory(string dir)
    {
      currWorkDir = dir;
    }

    public bool CreateDirectory(string dirName, bool changeAfterCreation)
    {
      bool result = false;

      FtpWebRequest request = InitFtpRequest(dirName);
      request.Method = WebRequestMethods.Ftp.MakeDirectory;

      try
      {
        using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
        {
          // Only a 257 reply counts as created. Any exception, such as one for a directory that
          // already exists, leaves the result false.
          result = response.StatusCode == FtpStatusCode.PathnameCreated;
        }
      }
      catch
      {
      }

      if (result)
      {
        if (changeAfterCreation)
        {
          // From an empty working directory, creating "logs" stores "/logs", which the next
          // request strips to "logs" again.
          currWorkDir = currWorkDir + "/" + dirName;
        }
      }

      request = null;
      return result;
    }

    /// <summary>
    /// Uses the SIZE command. Only a "file unavailable" (550) answer counts as missing, so any
    /// other status reports true. With no answer at all (server unreachable) it reports false.
    /// </summary>
    public bool Exists(string filePath)
    {
      bool result;

      FtpWebRequest request = InitFtpRequest(filePath);
      request.Method = WebRequestMethods.Ftp.GetFileSize;

      try
      {
        using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
        {
          result = response.StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable;
        }
      }
      catch (WebException ex)
      {
        result = ex.Response != null && ((FtpWebResponse)ex.Response).StatusCode != FtpStatusCode.ActionNotTakenFileUnavailable;
      }

      request = null;
      return result;
    }

    public bool UploadString(string content, string remoteFileName)
    {
      bool result;
      // GetTempFileName already returns a full path and creates the file, so Combine yields that
      // same path.
      string tmpPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetTempFileName());
      System.IO.File.WriteAllText(tmpPath, content);
      result = UploadFile(tmpPath, remoteFileName);
      System.IO.File.Delete(tmpPath);
      return result;
    }

    public bool UploadFile(string localFileName, string remoteFileName)
    {
      bool result = false;

      FtpWebRequest request = InitFtpRequest(remoteFileName);
      request.Method = WebRequestMethods.Ftp.UploadFile;

      // A missing local file returns false before any network call is made.
      if (!File.Exists(localFileName))
      {
        return false;
      }

      FileStream fs = null;
      Stream writeStream = null;
      try
      {
        fs = new FileStream(localFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        // The size must be set before GetRequestStream opens the upload.
        request.ContentLength = fs.Length;

        writeStream = request.GetRequestStream();
        fs.CopyTo(writeStream);

        writeStream.Close();

        fs.Close();
        fs.Dispose();

        using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
        {
          // A 226 or a 250 reply counts as success.
          result = (response.StatusCode == FtpStatusCode.FileActionOK ||
            response.StatusCode == FtpStatusCode.ClosingData);
        }
      }
      catch
      {
      }
      finally
      {
        // Closed here too when the upload failed half way.
        if (writeStream != null)
          writeStream.Close();
        if (fs != null)
          fs.Close();
      }

      request = null;
      return result;
    }
  }
}
