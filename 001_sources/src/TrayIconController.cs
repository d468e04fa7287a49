using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

public sealed partial class TrayIconController
{
	public TrayIconController(Form form, bool startHidden, bool minimizeToTray, bool useTimer, ContextMenuStrip menu)
	{
		this.form = form;
		if (this.form == null) return;
		this.minimizeToTray = minimizeToTray;
		if (startHidden)
		{
			this.form.Location = new Point(-32000, -32000);
			this.form.StartPosition = FormStartPosition.Manual;
			this.form.WindowState = FormWindowState.Normal;
			this.form.ShowInTaskbar = false;
			this.form.Visible = false;
			this.form.Load += this.OnShowRequested;
		}
		this.form.Disposed += this.OnFormDisposed;
		this.form.Shown += this.OnFormShown;
		this.form.VisibleChanged += this.OnFormVisibleChanged;
		this.form.Resize += this.OnFormResize;
		this.notifyIcon.ContextMenuStrip = menu;
		this.notifyIcon.Visible = true;
		this.notifyIcon.MouseUp += new MouseEventHandler(this.OnShowRequested);
		if (useTimer)
		{
			this.timer = new Timer();
			this.timer.Interval = 1000;
			this.timer.Tick += new EventHandler(this.OnTimerTick);
			this.timer.Enabled = true;
		}
		return;
	}
	#region FIELDS
	private EventHandler primaryHandler;
	private EventHandler secondaryHandler;

	private MouseEventHandler mouseHandler;

	private Form form;

	private NotifyIcon notifyIcon = new NotifyIcon();

	private ContextMenuStrip contextMenu;

	private Point savedLocation = new Point(-32000, -32000);

	private Size savedSize = new Size(-32000, -32000);

	private FormWindowState lastWindowState;

	private Timer timer;

	private int currentState = 1;

	private int targetState = 2;

	private bool minimizeToTray = true;
	#endregion FIELDS
}
