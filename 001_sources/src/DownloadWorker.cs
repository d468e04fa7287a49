using System;
using System.Net;
using MELSALIO.RSS.Classes.Reader;

public sealed class DownloadWorker
{
    private WebClient _client = new WebClient();

    private EventHandler _completed;

    private Feed _current;

    //-------------------

    public DownloadWorker()
    {
        _client.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(Download_Completed);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddCompletedHandler(EventHandler value)
    {
        _completed += value;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveCompletedHandler(EventHandler value)
    {
        _completed -= value;
    }

    public bool IsBusy()
    {
        return null != _current;
    }

    public void StartDownload(Feed value)
    {
        if (value == null)
        {
            return;
        }

        _current = value;
        _current.Update.SetMarked(true);
        string textUrl = _current.Url;
        int line = textUrl.IndexOf("://");
        if (textUrl.IndexOf("://") >= 0)
        {
            string text1 = textUrl.Substring(0, line);
            string text2 = textUrl.Substring(line + 3);

            if (string.Compare(text1, "http", true) != 0 && string.Compare(text1, "https", true) != 0 && string.Compare(text1, "ftp", true) != 0 && string.Compare(text1, "file", true) != 0)
            {
                textUrl = "http://" + text2;
            }
        }

        try
        {
            Uri url = new Uri(textUrl);
            string localFilepath = value.GetFilePathTemp();
            if (System.IO.File.Exists(localFilepath))
            {
                System.IO.File.Delete(localFilepath);
            }
            _client.DownloadFileAsync(url, localFilepath, _current);
        }
        catch
        {
            _current.Update.SetTimestamp(DateTime.Now);
            _current.Update.SetMarked(false);
            _current = null;
        }
    }

    private void Download_Completed(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
    {
        if (_current != e.UserState)
        {
            return;
        }

        if (e.Error != null || e.Cancelled)
        {
            _current.Update.SetTimestamp(DateTime.Now);
            _current.Update.SetMarked(false);

            if (null != _completed)
            {
                _completed(_current, null);
            }

            _current = null;
            return;
        }

        string filePath = _current.GetFilePathTemp();
        bool autoTag = false;
        int numberRule = _current.KeepMessages;
        if (numberRule == -1)
        {
            numberRule = MELSALIO.RSS.Classes.Options.Main.DefaultMessageHistory;
        }
        if (numberRule == -2)
        {
            autoTag = true;
        }

        bool rslt = _current.File.AppendFile(filePath, autoTag);

        System.IO.File.Delete(filePath);
        if (_current.Title.Length < 1 && _current.File.Channels.Count > 0)
        {
            _current.Title = _current.File.Channels[0].Title;
            rslt = true;
        }

        _current.Update.SetTimestamp(DateTime.Now);
        _current.Update.SetMarked(false);

        if (rslt)
        {
            _current.OnChanged(true);
        }

        if (null != _completed)
        {
            _completed(_current, null);
        }

        _current = null;
    }
}
