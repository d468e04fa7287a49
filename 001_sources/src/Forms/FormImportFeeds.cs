/*
 * Shows a modal dialog that turns an OPML string into a checkable tree of folders and feeds, then
 * replaces that string with OPML holding only the checked entries. The caller sets OpmlString
 * before showing the form. OnLoad builds the tree through LoadTree and AddNodes, and closes the
 * dialog with Cancel if parsing fails or throws. Checking a node cascades to its descendants and,
 * when checking, to its ancestors. OK rebuilds the string through SaveSelection and
 * CollectChecked, so OpmlString holds the input before the dialog runs and the filtered result
 * after OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MELSALIO.RSS.Classes.Import;
using MELSALIO.RSS.Classes.Localization;

namespace MELSALIO.RSS.Forms
{
public sealed class FormImportFeeds : Form, ILocalizeWindow
{
 private IContainer components;
 private TreeView treeView;
 private Label label;
 private Button cancelButton;
 private Button okButton;
 private ImageList imageList;
 /// <summary>
 /// Holds the OPML text passed in and, after OK, the filtered OPML text.
 /// </summary>
 private string selection = string.Empty;
 /// <summary>
 /// Re-entrancy guard: setting Checked inside the BeforeCheck handler raises BeforeCheck again, and
 /// this flag stops those nested events from cascading.
 /// </summary>
 private bool updatingChecks;

 // Methods
 public FormImportFeeds()
 {
  this.InitializeComponent();
 }

 public string OpmlString
 {
  get { return this.selection; }
  set { this.selection = value; }
 }

 private void InitializeComponent()
 {
  this.components = new Container();
  ComponentResourceManager resources = new ComponentResourceManager(typeof(FormImportFeeds));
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
  this.treeView.Indent = 19;
  this.treeView.Location = new Point(12, 25);
  this.treeView.Name = "treeView";
  this.treeView.SelectedImageIndex = 0;
  this.treeView.Size = new Size(295, 224);
  this.treeView.TabIndex = 1;
  this.treeView.BeforeCheck += new TreeViewCancelEventHandler(this.treeView_BeforeCheck);
  this.imageList.ImageStream = (ImageListStreamer) resources.GetObject("imageList.ImageStream");
  this.imageList.TransparentColor = Color.Fuchsia;
  this.imageList.Images.SetKeyName(0, "Opml.png");
  this.imageList.Images.SetKeyName(1, "Folder.png");
  this.imageList.Images.SetKeyName(2, "Feed.png");
  this.label.AutoSize = true;
  this.label.Location = new Point(12, 9);
  this.label.Name = "label";
  this.label.Size = new Size(107, 13);
  this.label.TabIndex = 0;
  this.label.Text = "Select feeds to import:";
  this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
  this.cancelButton.Location = new Point(232, 257);
  this.cancelButton.Name = "cancelButton";
  this.cancelButton.Size = new Size(75, 23);
  this.cancelButton.TabIndex = 4;
  this.cancelButton.Text = "Cancel";
  this.cancelButton.UseVisualStyleBackColor = true;
  this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
  this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
  this.okButton.Location = new Point(151, 257);
  this.okButton.Name = "okButton";
  this.okButton.Size = new Size(75, 23);
  this.okButton.TabIndex = 3;
  this.okButton.Text = "OK";
  this.okButton.UseVisualStyleBackColor = true;
  this.okButton.Click += new EventHandler(this.okButton_Click);
  base.AutoScaleDimensions = new SizeF(6f, 13f);
  base.AutoScaleMode = AutoScaleMode.Font;
  base.ClientSize = new Size(319, 290);
  base.Controls.Add(this.okButton);
  base.Controls.Add(this.cancelButton);
  base.Controls.Add(this.label);
  base.Controls.Add(this.treeView);
  base.FormBorderStyle = FormBorderStyle.FixedDialog;
  base.MaximizeBox = false;
  base.MinimizeBox = false;
  base.Name = "FormImportFeeds";
  base.ShowIcon = false;
  base.ShowInTaskbar = false;
  base.SizeGripStyle = SizeGripStyle.Hide;
  base.StartPosition = FormStartPosition.CenterParent;
  this.Text = "Import Feeds";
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
  this.OnLocalize();
 }

 public void OnLocalize()
 {
  base.SuspendLayout();
  try
  {
   this.Text = Localizer.Main.Get("Forms-Reader-Import-Title", "Import Feeds");
   this.label.Text = Localizer.Main.Get("Forms-Reader-Import-Label", "Select feeds to import:");
   this.okButton.Text = Localizer.Main.Get("Forms-Reader-Import-OK", "OK");
   this.cancelButton.Text = Localizer.Main.Get("Forms-Reader-Import-Cancel", "Cancel");
  }
  catch
  {
  }
  base.ResumeLayout();
 }

 private void treeView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
 {
  if (!this.updatingChecks && (e.Node != null))
  {
   this.updatingChecks = true;
   // BeforeCheck fires before the toggle, so the new state is the inverse of the current one.
   bool nodeIsChecked = !e.Node.Checked;
   this.treeView.BeginUpdate();
   int index = 0;
   while (index < e.Node.Nodes.Count)
   {
    this.SetCheckedRecursive(e.Node.Nodes[index], nodeIsChecked);
    index++;
   }
   // Only checking propagates upward. Unchecking leaves ancestors checked, so a folder is still
   // exported, possibly empty, after all its children are unchecked.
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

 private void okButton_Click(object sender, EventArgs e)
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
   OPML.OpmlFolder folder = new OPML.OpmlFolder();
   // A failed parse closes the dialog with Cancel while it is still loading.
   if (folder.FromOpmlString(this.selection))
   {
    this.AddNodes(folder, this.treeView.Nodes);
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

 private void AddNodes(OPML.OpmlFolder folder, TreeNodeCollection nodes)
 {
  int index = 0;
  while (index < folder.Folders.Count)
  {
   TreeNode node = new TreeNode(folder.Folders[index].Title);
   // Image indices follow the imageList keys: 1 is Folder.png and 2 is Feed.png; 0 (Opml.png) is
   // the tree default.
   node.ImageIndex = node.SelectedImageIndex = 1;
   node.Checked = true;
   node.Tag = folder.Folders[index];
   this.AddNodes(folder.Folders[index], node.Nodes);
   nodes.Add(node);
   index++;
  }
  int itemIndex = 0;
  while (itemIndex < folder.Items.Count)
  {
   TreeNode itemNode = new TreeNode(folder.Items[itemIndex].Title);
   itemNode.ImageIndex = itemNode.SelectedImageIndex = 2;
   itemNode.Tag = folder.Items[itemIndex];
   itemNode.Checked = true;
   nodes.Add(itemNode);
   itemIndex++;
  }
 }

 private void cancelButton_Click(object sender, EventArgs e)
 {
  base.DialogResult = DialogResult.Cancel;
  base.Close();
 }

 private void SaveSelection()
 {
  // Cleared first so a throw from ToOpmlString leaves an empty string rather than the input.
  this.selection = string.Empty;
  OPML.OpmlFolder folder = new OPML.OpmlFolder();
  foreach (TreeNode node in this.treeView.Nodes)
  {
   this.CollectChecked(node, folder);
  }
  this.selection = folder.ToOpmlString();
 }

 private void SetCheckedRecursive(TreeNode node, bool isChecked)
 {
  node.Checked = isChecked;
  int index = 0;
  while (index < node.Nodes.Count)
  {
   this.SetCheckedRecursive(node.Nodes[index], isChecked);
   index++;
  }
 }

 /// <summary>
 /// An unchecked node drops its whole subtree, and nodes without a Tag are skipped. Folders are
 /// rebuilt carrying only their Title, while items are added as the same instances parsed in
 /// LoadTree.
 /// </summary>
 private void CollectChecked(TreeNode node, OPML.OpmlFolder folder)
 {
  if (node.Checked && (node.Tag != null))
  {
   if (node.Tag.GetType() == typeof(OPML.OpmlFolder))
   {
    OPML.OpmlFolder checkedFolder = new OPML.OpmlFolder();
    OPML.OpmlFolder nodeFolder = node.Tag as OPML.OpmlFolder;
    checkedFolder.Title = nodeFolder.Title;
    folder.Folders.Add(checkedFolder);
    foreach (TreeNode childNode in node.Nodes)
    {
     this.CollectChecked(childNode, checkedFolder);
    }
   }
   else if (node.Tag.GetType() == typeof(OPML.OpmlItem))
   {
    folder.Items.Add(node.Tag as OPML.OpmlItem);
   }
  }
 }
}
}
