/*
 * A list of DownloadWorker objects that share one completion relay. Each worker created here gets
 * Downloader_DownloadChanged attached, and that handler forwards the worker's event, with the same
 * sender, to whoever registered through AddChangedHandler. Resize adds workers freely but removes
 * only idle ones.
 */
using System;
using System.Collections.Generic;

public sealed class DownloadPool : List<DownloadWorker>
{
    private EventHandler _changed;

    //-------------------

    public DownloadPool()
    {
    }
    /// <summary>
    /// A zero or negative count leaves the pool empty, and the parameterless constructor adds no
    /// workers at all.
    /// </summary>
    public DownloadPool(int count)
    {
        for (int i = 0; i < count; i++)
        {
            DownloadWorker worker = new DownloadWorker();
            worker.AddCompletedHandler(new EventHandler(Downloader_DownloadChanged));

            this.Add(worker);
        }
    }

    /// <summary>
    /// Synchronized makes the method lock on the pool instance while the delegate is combined.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddChangedHandler(EventHandler value)
    {
        _changed += value;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveChangedHandler(EventHandler value)
    {
        _changed -= value;
    }

    /// <summary>
    /// Returns the index of the first worker that is not busy, or -1 when all of them are.
    /// </summary>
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

    public void Resize(int count)
    {
        while (this.Count < count)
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

        while (this.Count > count)
        {
            try
            {
                int idle = this.FindIdleIndex();
                if (idle < 0)
                {
                    // When every remaining worker is busy, shrinking stops early and the pool
                    // stays larger than requested.
                    break;
                }

                // A fresh delegate for the same method and target compares equal to the one
                // attached earlier, so the handler is detached.
                this[idle].RemoveCompletedHandler(new EventHandler(Downloader_DownloadChanged));
                this.RemoveAt(idle);
            }
            catch
            {
                break;
            }
        }
    }

    private void Downloader_DownloadChanged(object sender, EventArgs e)
    {
        if (null != _changed)
        {
            _changed(sender, e);
        }
    }
}
