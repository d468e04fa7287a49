using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class SelectionDialog : Form, IBrowserView
{
 private IContainer components;
 private TreeView treeView;
 private Label label;
 private Button cancelButton;
 private Button okButton;
 private ImageList imageList;
 private string selection = string.Empty;
 private bool useEnglish = true;
 private bool updatingChecks;

 // Methods
 public SelectionDialog()
 {
  this.InitializeComponent();
 }

 public string Selection()
 {
  return this.selection;
 }

 public bool UseEnglish()
 {
  return this.useEnglish;
 }

 private void InitializeComponent()
 {
  this.components = new Container();
  ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectionDialog));
  this.treeView = new TreeView();
  this.imageList = new ImageList(this.components);
  this.label = new Label();
  this.cancelButton = new Button();
  this.okButton = new Button();
  base.SuspendLayout();
  this.treeView.Anchor = (AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Top);
  this.treeView.CheckBoxes = true;
  this.treeView.FullRowSelect = true;
  this.treeView.HideSelection = false;
  this.treeView.ImageIndex = 0;
  this.treeView.ImageList = this.imageList;
  this.treeView.Indent = 0x13;
  this.treeView.Location = new Point(12, 0x19);
  this.treeView.Name = StringDecoder.DecodeString(-1458498224);
  this.treeView.SelectedImageIndex = 0;
  this.treeView.Size = new Size(0x127, 0xe0);
  this.treeView.TabIndex = 1;
  this.treeView.BeforeCheck += new TreeViewCancelEventHandler(this.treeView_BeforeCheck);
  this.imageList.ImageStream = (ImageListStreamer) resources.GetObject(StringDecoder.DecodeString(-1458498240));
  this.imageList.TransparentColor = Color.Fuchsia;
  this.imageList.Images.SetKeyName(0, StringDecoder.DecodeString(-1458498203));
  this.imageList.Images.SetKeyName(1, StringDecoder.DecodeString(-1458498299));
  this.imageList.Images.SetKeyName(2, StringDecoder.DecodeString(-1458498243));
  this.label.AutoSize = true;
  this.label.Location = new Point(12, 9);
  this.label.Name = StringDecoder.DecodeString(-1458498264);
  this.label.Size = new Size(0x6b, 13);
  this.label.TabIndex = 0;
  this.label.Text = StringDecoder.DecodeString(-1458498088);
  this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
  this.cancelButton.Location = new Point(0xe8, 0x101);
  this.cancelButton.Name = StringDecoder.DecodeString(-1458502944);
  this.cancelButton.Size = new Size(0x4b, 0x17);
  this.cancelButton.TabIndex = 4;
  this.cancelButton.Text = StringDecoder.DecodeString(-1458503009);
  this.cancelButton.UseVisualStyleBackColor = true;
  this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
  this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
  this.okButton.Location = new Point(0x97, 0x101);
  this.okButton.Name = StringDecoder.DecodeString(-1458502968);
  this.okButton.Size = new Size(0x4b, 0x17);
  this.okButton.TabIndex = 3;
  this.okButton.Text = StringDecoder.DecodeString(-1458502917);
  this.okButton.UseVisualStyleBackColor = true;
  this.okButton.Click += new EventHandler(this.okButton_Click);
  base.AutoScaleDimensions = new SizeF(6f, 13f);
  base.AutoScaleMode = AutoScaleMode.Font;
  base.ClientSize = new Size(0x13f, 290);
  base.Controls.Add(this.okButton);
  base.Controls.Add(this.cancelButton);
  base.Controls.Add(this.label);
  base.Controls.Add(this.treeView);
  base.FormBorderStyle = FormBorderStyle.FixedDialog;
  base.MaximizeBox = false;
  base.MinimizeBox = false;
  base.Name = StringDecoder.DecodeString(-1458498054);
  base.ShowIcon = false;
  base.ShowInTaskbar = false;
  base.SizeGripStyle = SizeGripStyle.Hide;
  base.StartPosition = FormStartPosition.CenterParent;
  this.Text = StringDecoder.DecodeString(-1458498156);
  base.ResumeLayout(false);
  base.PerformLayout();
 }

 protected override void Dispose(bool disposing)
 {
  if (disposing && (this.components != null))
  {
   this.components.Dispose();
  }
  base.Dispose(disposing);
 }

 protected override void OnLoad(EventArgs e)
 {
  base.OnLoad(e);
  this.LoadTree();
  this.ApplyLocalization();
 }

 public void ApplyLocalization()
 {
  base.SuspendLayout();
  try
  {
   if (this.useEnglish)
   {
    this.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458498173), StringDecoder.DecodeString(-1458498156));
    this.label.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458498136), StringDecoder.DecodeString(-1458498088));
    this.okButton.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458498448), StringDecoder.DecodeString(-1458502917));
    this.cancelButton.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458498534), StringDecoder.DecodeString(-1458503009));
   }
   else
   {
    this.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458498528), StringDecoder.DecodeString(-1458498359));
    this.label.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458498332), StringDecoder.DecodeString(-1458498420));
    this.okButton.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458498386), StringDecoder.DecodeString(-1458502917));
    this.cancelButton.Text = ConfigManager.Instance.GetValueFromSelected(StringDecoder.DecodeString(-1458497720), StringDecoder.DecodeString(-1458503009));
   }
  }
  catch
  {
  }
  base.ResumeLayout();
 }

 public void SetSelection(string selection)
 {
  this.selection = selection;
 }

 public void SetUseEnglish(bool useEnglish)
 {
  this.useEnglish = useEnglish;
 }

 private void treeView_BeforeCheck(object obj, TreeViewCancelEventArgs e)
 {
  if (!this.updatingChecks && (e.Node != null))
  {
   this.updatingChecks = true;
   bool nodeIsChecked = !e.Node.Checked;
   this.treeView.BeginUpdate();
   int index = 0;
   while (index < e.Node.Nodes.Count)
   {
    this.SetCheckedRecursive(e.Node.Nodes[index], nodeIsChecked);
    index++;
   }
   if (nodeIsChecked)
   {
    TreeNode parent = e.Node.Parent;
    while (parent != null)
    {
     parent.Checked = nodeIsChecked;
     parent = parent.Parent;
    }
   }
   this.treeView.EndUpdate();
   this.updatingChecks = false;
  }
 }

 private void okButton_Click(object obj, EventArgs e)
 {
  this.SaveSelection();
  base.DialogResult = DialogResult.OK;
  base.Close();
 }

 private void LoadTree()
 {
  this.treeView.BeginUpdate();
  this.treeView.Nodes.Clear();
  try
  {
   BookmarkReader.Folder filter = new BookmarkReader.Folder();
   if (filter.Parse(this.selection))
   {
    this.AddNodes(filter, this.treeView.Nodes);
    if (this.treeView.Nodes.Count > 0)
    {
     this.treeView.Nodes[0].Expand();
    }
    this.treeView.EndUpdate();
   }
   else
   {
    this.treeView.EndUpdate();
    base.DialogResult = DialogResult.Cancel;
    base.Close();
   }
  }
  catch
  {
   this.treeView.EndUpdate();
   base.DialogResult = DialogResult.Cancel;
   base.Close();
  }
 }

 private void AddNodes(BookmarkReader.Folder filter, TreeNodeCollection nodes)
 {
  int index = 0;
  while (index < filter.SubFolders.Count)
  {
   TreeNode node = new TreeNode(filter.SubFolders[index].Title);
   node.ImageIndex = node.SelectedImageIndex = 1;
   node.Checked = true;
   node.Tag = filter.SubFolders[index];
   this.AddNodes(filter.SubFolders[index], node.Nodes);
   nodes.Add(node);
   index++;
  }
  int num2 = 0;
  while (num2 < filter.Links.Count)
  {
   TreeNode node2 = new TreeNode(filter.Links[num2].Title);
   node2.ImageIndex = node2.SelectedImageIndex = 2;
   node2.Tag = filter.Links[num2];
   node2.Checked = true;
   nodes.Add(node2);
   num2++;
  }
 }

 private void cancelButton_Click(object obj, EventArgs e)
 {
  base.DialogResult = DialogResult.Cancel;
  base.Close();
 }

 private void SaveSelection()
 {
  this.selection = string.Empty;
  BookmarkReader.Folder filter = new BookmarkReader.Folder();
  foreach (TreeNode node in this.treeView.Nodes)
  {
   this.CollectChecked(node, filter);
  }
  this.selection = filter.Serialize();
 }

 private void SetCheckedRecursive(TreeNode node, bool cheked)
 {
  node.Checked = cheked;
  int index = 0;
  while (index < node.Nodes.Count)
  {
   this.SetCheckedRecursive(node.Nodes[index], cheked);
   index++;
  }
 }

 private void CollectChecked(TreeNode node, BookmarkReader.Folder filter)
 {
  if (node.Checked && (node.Tag != null))
  {
   if (node.Tag.GetType() == typeof(BookmarkReader.Folder))
   {
    BookmarkReader.Folder region = new BookmarkReader.Folder();
    BookmarkReader.Folder tag = node.Tag as BookmarkReader.Folder;
    region.Title = tag.Title;
    filter.SubFolders.Add(region);
    foreach (TreeNode node2 in node.Nodes)
    {
     this.CollectChecked(node2, region);
    }
   }
   else if (node.Tag.GetType() == typeof(BookmarkReader.Link))
   {
    filter.Links.Add(node.Tag as BookmarkReader.Link);
   }
  }
 }
}
