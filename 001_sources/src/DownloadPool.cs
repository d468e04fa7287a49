using System;
using System.Collections.Generic;

public sealed class DownloadPool : List<DownloadWorker>
{
    private EventHandler jg;

    //-------------------

    public DownloadPool()
    {
    }
    public DownloadPool(int count)
    {
        for (int i = 0; i < count; i++)
        {
            DownloadWorker au = new DownloadWorker();
            au.AddCompletedHandler(new EventHandler(Downloader_DownloadChanged));

            this.Add(au);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddChangedHandler(EventHandler value)
    {
        jg += value;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveChangedHandler(EventHandler value)
    {
        jg -= value;
    }

    public int FindIdleIndex()
    {
        for (int i = 0; i < this.Count; i++)
        {
            if (!this[i].IsBusy())
            {
                return i;
            }
        }
        return -1;
    }

    public void Resize(int thread)
    {
        while (this.Count < thread)
        {
            try
            {
                DownloadWorker item = new DownloadWorker();
                item.AddCompletedHandler(new EventHandler(Downloader_DownloadChanged));
                Add(item);
            }
            catch
            {
            }
        }

        while (this.Count > thread)
        {
            try
            {
                int free = this.FindIdleIndex();
                if (free < 0)
                {
                    break;
                }

                this[free].RemoveCompletedHandler(new EventHandler(Downloader_DownloadChanged));
                this.RemoveAt(free);
            }
            catch
            {
                break;
            }
        }
    }

    private void Downloader_DownloadChanged(object sender, EventArgs e)
    {
        if (null != jg)
        {
            jg(sender, e);
        }
    }
}
