using System;
using System.Net;

public sealed class DownloadWorker
{
    private WebClient _client = new WebClient();

    private EventHandler _completed;

    private CachePaths _current;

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

    public void StartDownload(CachePaths value)
    {
        if (value == null)
        {
            return;
        }

        _current = value;
        _current.ace().SetMarked(true);
        string textUrl = _current.hn();
        int line = textUrl.IndexOf(StringDecoder.DecodeString(-1458503620));
        if (textUrl.IndexOf(StringDecoder.DecodeString(-1458503620)) >= 0)
        {
            string text1 = textUrl.Substring(0, line);
            string text2 = textUrl.Substring(line + 3);

            if (string.Compare(text1, StringDecoder.DecodeString(-1458503646), true) != 0 && string.Compare(text1, StringDecoder.DecodeString(-1458503639), true) != 0 && string.Compare(text1, StringDecoder.DecodeString(-1458503459), true) != 0 && string.Compare(text1, StringDecoder.DecodeString(-1458503485), true) != 0)
            {
                textUrl = StringDecoder.DecodeString(-1458501133) + text2;
            }
        }

        Uri url = new Uri(textUrl);

        try
        {
            string localFilepath = value.hs();
            if (System.IO.File.Exists(localFilepath))
            {
                System.IO.File.Delete(localFilepath);
            }
            _client.DownloadFileAsync(url, localFilepath, _current);
        }
        catch
        {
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
            _current.ace().SetMarked(false);

            if (null != _completed)
            {
                _completed(_current, null);
            }

            _current = null;
            return;
        }

        string filePath = _current.hs();
        bool autoTag = false;
        int numberRule = _current.acj();
        if (numberRule == -1)
        {
            numberRule = ConfigProvider.gt().abv();
        }
        if (numberRule == -2)
        {
            autoTag = true;
        }

        bool rslt = _current.acf().Merge(filePath, autoTag);

        System.IO.File.Delete(filePath);
        if (_current.acd().Length < 1 && _current.acf().GetSections().Count > 0)
        {
            _current.hm(_current.acf().GetSections()[0].GetTitle());
            rslt = true;
        }

        _current.ace().SetTimestamp(DateTime.Now);
        _current.ace().SetMarked(false);

        if (rslt)
        {
            _current.hm(true);
        }

        if (null != _completed)
        {
            _completed(_current, null);
        }

        _current = null;
    }
}
