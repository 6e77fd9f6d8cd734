/*
 * Lets the user edit icon sets kept on disk as a two-level directory tree under
 * LocaleEntry.ItemsRoot: group folders, each holding set folders whose icon files are named 0.ico
 * to 5.ico. Every edit changes the disk at once: replacing an icon, or creating, renaming,
 * deleting or dragging a group or set. setStates and isClean only decide which asterisks to show,
 * whether OK and Cancel act and whether Apply is enabled. LoadTree first calls EnsureBackup, which
 * copies part of the icons directory when its target is missing; Cancel runs RevertChanges, while
 * OK and Apply delete a directory under the icons directory and refresh LocaleEntry. AfterSelect
 * sets selectedSetPath, from which ReplaceIcon, ShowIcons, the tooltips and DragDrop build file
 * paths, and it is skipped while isDragging is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Image = System.Drawing.Image;
using Label = System.Windows.Forms.Label;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using TextBox = System.Windows.Forms.TextBox;
using TreeView = System.Windows.Forms.TreeView;

internal class IconSetEditor : TooltipHostForm
{
    /// <summary>
    /// Flag values handed to the file-system helpers; BackupCopyAttributes goes to both tree
    /// copies, in RevertChanges and EnsureBackup, and GroupCreateAttributes only to CreateGroup.
    /// </summary>
    private const FeatureFlags BackupCopyAttributes = (FeatureFlags)133144182775ul;
    private const FeatureFlags GroupCreateAttributes = (FeatureFlags)30064780199ul;
    /// <summary>
    /// DeleteTreeFlags serves every directory deletion here, DeleteFileFlags the one file deletion
    /// in ReplaceIcon, CopyTreeFlags every CopyTree call, and ReplaceFlags both renames and the
    /// drag move, so changing one value changes all of those calls.
    /// </summary>
    private const FeatureFlags2 DeleteTreeFlags = (FeatureFlags2)57;
    private const FeatureFlags2 DeleteFileFlags = (FeatureFlags2)48;
    private const FeatureFlags2 CopyTreeFlags = (FeatureFlags2)3;
    private const FeatureFlags2 ReplaceFlags = (FeatureFlags2)2;

    /// <summary>
    /// False once anything on disk has changed since load or the last Apply; drives the asterisk
    /// marks, whether OK and Cancel touch the icons directory, and applyButton.Enabled.
    /// </summary>
    private bool isClean;
    /// <summary>
    /// Full directory path of the selected set, or empty when a group is selected; icon file paths
    /// are built as this plus a backslash and N.ico.
    /// </summary>
    private string selectedSetPath;
    /// <summary>
    /// Follows the renamed path when the selected group is renamed.
    /// </summary>
    private string selectedGroupPath;
    /// <summary>
    /// Maps each set directory path to a pipe-separated state string: field 0 belongs to
    /// setNameLabel and fields 1 to 6 to iconButton5 down to iconButton0, so entries need at least
    /// seven fields. Keys must track directories through renames, moves and deletes, because the
    /// indexer throws KeyNotFoundException for a path it does not hold.
    /// </summary>
    private Dictionary<string, string> setStates;
    /// <summary>
    /// Tree node of the selected set, null when a group is selected; UpdateChangeMarks appends the
    /// set's asterisk to this node.
    /// </summary>
    private TreeNode selectedSetNode;
    /// <summary>
    /// Set by BeforeLabelEdit when it strips an asterisk from a group node, so AfterLabelEdit can
    /// put it back even if the name did not change.
    /// </summary>
    private bool groupWasMarked;
    /// <summary>
    /// True between AddGroup or AddIconSet and the next AfterLabelEdit, which then creates a
    /// directory instead of renaming one.
    /// </summary>
    private bool isAddingNode;
    /// <summary>
    /// Lets SetNameBox_TextChanged tell typing apart from the Text assignments in ShowIcons, which
    /// would otherwise rename a directory.
    /// </summary>
    private bool nameBoxFocused;
    /// <summary>
    /// Client-coordinate mouse position from MouseMove, used to place the hover tip because the
    /// hover event arguments carry no point.
    /// </summary>
    private Point lastMousePosition;
    /// <summary>
    /// Set by ItemDrag and cleared by DragDrop; while true AfterSelect does nothing, because
    /// DragOver keeps moving the selection to the node under the cursor.
    /// </summary>
    private bool isDragging;

    /// <summary>
    /// isClean starts true, so RevertChanges and OK leave the disk alone until an edit happens.
    /// </summary>
    public IconSetEditor()
    {
        isClean = true;
        InitializeComponent();
    }

    /// <summary>
    /// Acts only after an edit: deletes a directory built from the icons directory and a looked-up
    /// name, then copies a tree from under the icons directory to a looked-up path with the same
    /// flags EnsureBackup uses. With isClean true nothing on disk is touched.
    /// </summary>
    private void RevertChanges()
    {
        if (!isClean)
        {
            PhysicalDirectory.DeleteDirectory(FsPath.ToRawString(FsPath.JoinStringPart(AppSettings2.Locations.IconsDirectory.EntryValue, Strings.Lookup(""))), DeleteTreeFlags);
            PhysicalDirectory.Join(AppSettings2.Locations.IconsDirectory, Strings.Lookup("")).CopyTree(FsPath.JoinStringPart(AppSettings2.Locations.IconsDirectory.EntryValue, Strings.Lookup("")), null, CopyTreeFlags, BackupCopyAttributes, default(Window2));
        }
    }

    /// <summary>
    /// Copies a subtree of the icons directory to a second path only when that path is not yet a
    /// directory, so calling it on every load leaves an existing copy as it is. The wait cursor is
    /// shown for the length of the copy.
    /// </summary>
    private void EnsureBackup()
    {
        if (!FsPath.JoinStringPart(AppSettings2.Locations.IconsDirectory.EntryValue, Strings.Lookup("")).IsExistingDirectory)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            PhysicalDirectory.Join(AppSettings2.Locations.IconsDirectory, Strings.Lookup("")).CopyTree(FsPath.JoinStringPart(AppSettings2.Locations.IconsDirectory.EntryValue, Strings.Lookup("")), null, CopyTreeFlags, BackupCopyAttributes, default(Window2));
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
    }

    /// <summary>
    /// Undoes on-disk edits through RevertChanges, which does nothing when no edit was made, then
    /// closes the dialog.
    /// </summary>
    private void CancelButton_Click(object sender, EventArgs e)
    {
        RevertChanges();
        CloseDialog();
    }

    /// <summary>
    /// With pending edits, deletes a directory under the icons directory with DeleteTreeFlags but
    /// never calls RevertChanges, so the edits already made on disk stay; LocaleEntry.RefreshAll
    /// then reloads the entries before closing.
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
        if (!isClean)
        {
            PhysicalDirectory.DeleteDirectory(FsPath.ToRawString(FsPath.JoinStringPart(AppSettings2.Locations.IconsDirectory.EntryValue, Strings.Lookup(""))), DeleteTreeFlags);
        }

        LocaleEntry.RefreshAll();
        CloseDialog();
    }

    /// <summary>
    /// Unlike OK it deletes without checking isClean, then calls EnsureBackup, which copies again
    /// only if its target is now missing. isClean is set to true before UpdateChangeMarks, so that
    /// call takes its clean branch and strips every asterisk from the tree, the buttons and the
    /// label.
    /// </summary>
    private void ApplyButton_Click(object sender, EventArgs e)
    {
        PhysicalDirectory.DeleteDirectory(FsPath.ToRawString(FsPath.JoinStringPart(AppSettings2.Locations.IconsDirectory.EntryValue, Strings.Lookup(""))), DeleteTreeFlags);
        EnsureBackup();
        ResetStates();
        isClean = true;
        UpdateChangeMarks();
        LocaleEntry.RefreshAll();
        applyButton.Enabled = !isClean;
    }

    /// <summary>
    /// Builds the tree from LocaleEntry.ItemsRoot: each subdirectory becomes a group node and each
    /// non-empty directory below it a set node, with key and Tag both holding the full path. Each
    /// set's 0.ico at 16x16 is appended to the image list as its tree image, and the set gets a
    /// fresh state entry; a set folder without 0.ico makes the Icon constructor throw.
    /// </summary>
    internal void LoadTree()
    {
        EnsureBackup();
        setStates = new Dictionary<string, string>();
        int imageIndex;

        // Trims the image list back to its first three images: for a list of 7, i runs from 4 to 7
        // and removes index 3 four times. With exactly three images the loop runs zero times.
        if (treeImages.Images.Count > 2)
        {
            for (int i = 4, count = treeImages.Images.Count; i <= count; i++)
            {
                treeImages.Images.RemoveAt(3);
            }
        }

        // imageIndex counts the set images added, starting at 0, so the n-th loaded set uses list
        // index n+3.
        imageIndex = -1;

        foreach (PhysicalDirectory group in LocaleEntry.ItemsRoot.Subdirectories.ToArray())
        {
            TreeNode groupNode = setsTree.Nodes.Add(group.PathText, group.Name);
            groupNode.Tag = group.PathText;
            groupNode.ImageIndex = 0;
            groupNode.SelectedImageIndex = 1;

            foreach (PhysicalDirectory iconSet in group.Subdirectories.ToArray())
            {
                // Empty set directories are skipped entirely and get no node, image or state
                // entry.
                if (!iconSet.IsEmpty)
                {
                    imageIndex++;
                    TreeNode setNode = groupNode.Nodes.Add(iconSet.PathText, iconSet.Name);
                    setNode.Tag = iconSet.PathText;
                    treeImages.Images.Add(new Icon(iconSet.PathText + "\\0.ico", BitmapLoader.Size16x16));
                    setNode.ImageIndex = imageIndex + 3;
                    setNode.SelectedImageIndex = imageIndex + 3;
                    // setStates was replaced by a new dictionary above, so this Add cannot collide
                    // with keys from an earlier load.
                    setStates.Add(iconSet.PathText, Strings.Lookup(""));
                }
            }

            groupNode.Expand();
        }

        // Selecting the first set fires AfterSelect, which loads that set's icons into the
        // buttons; when no group has a set, null is assigned.
        setsTree.SelectedNode = FindFirstSetNode();
        applyButton.Enabled = !isClean;
    }

    /// <summary>
    /// Returns the first child of the first group, in tree order, that has any children; returns
    /// null when there are no groups or all of them are empty.
    /// </summary>
    private TreeNode FindFirstSetNode()
    {
        for (int i = 0, last = setsTree.Nodes.Count - 1; i <= last; i++)
        {
            if (setsTree.Nodes[i].Nodes.Count > 0)
            {
                return setsTree.Nodes[i].Nodes[0];
            }
        }

        return null;
    }

    /// <summary>
    /// The tree is built on Load, after InitializeComponent has created setsTree and treeImages.
    /// </summary>
    private void IconSetEditor_Load(object sender, EventArgs e)
    {
        LoadTree();
    }

    /// <summary>
    /// Each icon button passes its own number N, which ReplaceIcon uses both as the file name N.ico
    /// and, as 6 minus N, as the state field.
    /// </summary>
    private void IconButton5_Click(object sender, EventArgs e)
    {
        ReplaceIcon(5);
    }

    private void IconButton4_Click(object sender, EventArgs e)
    {
        ReplaceIcon(4);
    }

    private void IconButton3_Click(object sender, EventArgs e)
    {
        ReplaceIcon(3);
    }

    private void IconButton2_Click(object sender, EventArgs e)
    {
        ReplaceIcon(2);
    }

    private void IconButton1_Click(object sender, EventArgs e)
    {
        ReplaceIcon(1);
    }

    private void IconButton0_Click(object sender, EventArgs e)
    {
        ReplaceIcon(0);
    }

    /// <summary>
    /// Replaces file N.ico of the selected set with an image the user picks. It asks for
    /// confirmation only when the set's 0.ico exists and confirmations are on, whatever N is, and
    /// answering No only repaints. The new icon is written as a .ico file and then rebuilt as eight
    /// images.
    /// </summary>
    private void ReplaceIcon(int index)
    {
        FileEntry selectedFile;

        if (File.Exists(selectedSetPath + "\\0.ico"))
        {
            MessageResult answer;

            if (AppSettings2.AppSettings.UIShowConfirmations)
            {
                answer = MessageBox.Show(this, new MessageOptions(Strings.Lookup(""), Strings.Lookup(""), MessageIcon.Question, MessageButtons.Yes | MessageButtons.No, null), new DialogButtonInfo(Strings.Lookup(""), MessageResult.No), MessageFlags.None);
            }
            else
            {
                answer = MessageResult.Yes;
            }

            if (answer == MessageResult.No)
            {
                Refresh();
                return;
            }
        }

        // A null result means the dialog was dismissed, and then only Refresh runs.
        selectedFile = FileDialogHelper.ShowOpenFileDialog(openIconDialog, false, Strings.Lookup(""), new Environment.SpecialFolder?(Environment.SpecialFolder.MyPictures), null, Strings.Lookup(""));

        if (selectedFile != null)
        {
            Icon icon;
            Image image;

            // The ?? turns a null extension into an empty string before the comparison; a match
            // loads the file as an icon at 48x48.
            if ((selectedFile.ExtensionWithoutDot ?? "") == Strings.Lookup(""))
            {
                icon = new Icon(openIconDialog.FileName, BitmapLoader.Size48x48);
                image = icon.ToBitmap();
            }
            else
            {
                // Any other image is fitted into a transparent 48x48 square; GetHicon yields the
                // Icon to save, while the fitted bitmap becomes both the button image and the
                // source for the resized copies.
                Bitmap fitted = FitToSquare(new Bitmap(openIconDialog.FileName));
                icon = Icon.FromHandle(fitted.GetHicon());
                image = fitted;
            }

            // Button N maps to state field 6 minus N, so index 5 sets field 1 and index 0 sets
            // field 6, the order in which UpdateChangeMarks reads the fields.
            switch (index)
            {
                case 5:
                    iconButton5.Image = image;
                    SetState(selectedSetPath, 1, true);
                    break;

                case 4:
                    iconButton4.Image = image;
                    SetState(selectedSetPath, 2, true);
                    break;

                case 3:
                    iconButton3.Image = image;
                    SetState(selectedSetPath, 3, true);
                    break;

                case 2:
                    iconButton2.Image = image;
                    SetState(selectedSetPath, 4, true);
                    break;

                case 1:
                    iconButton1.Image = image;
                    SetState(selectedSetPath, 5, true);
                    break;

                case 0:
                    iconButton0.Image = image;
                    SetState(selectedSetPath, 6, true);
                    break;
            }

            // Icon.Save first produces a valid file that IconFile can open; closing the writer
            // also closes the underlying stream before IconFile reads the path.
            string iconPath = selectedSetPath + "\\" + index.ToString() + ".ico";
            FileStream stream = new FileStream(iconPath, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(stream);
            icon.Save(stream);
            writer.Close();
            IconFile iconFile = new IconFile(iconPath);
            // The image Icon.Save wrote at index 0 is dropped and replaced by eight resized
            // copies: 48, 36, 24 and 16 pixels at 32 bits, then the same four sizes at 8 bits.
            iconFile.Images.RemoveAt(0);
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size48x48, 32) { Picture = new Bitmap(image, 48, 48) });
            iconFile.Images.AddImage(new IconImage(new Size(36, 36), 32) { Picture = new Bitmap(image, 36, 36) });
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size24x24, 32) { Picture = new Bitmap(image, 24, 24) });
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size16x16, 32) { Picture = new Bitmap(image, 16, 16) });
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size48x48, 8) { Picture = new Bitmap(image, 48, 48) });
            iconFile.Images.AddImage(new IconImage(new Size(36, 36), 8) { Picture = new Bitmap(image, 36, 36) });
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size24x24, 8) { Picture = new Bitmap(image, 24, 24) });
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size16x16, 8) { Picture = new Bitmap(image, 16, 16) });
            iconFile.Save(iconPath);
            // Deletes a file named after the set directory plus .ico, which sits beside the set
            // folder, not inside it.
            FileEntry.DeleteFile(selectedSetPath + ".ico", DeleteFileFlags);
            // The tooltip is rebuilt from the file just saved; isClean is cleared before
            // UpdateChangeMarks so that call takes the marking branch.
            UpdateTooltip(index);
            isClean = false;
            UpdateChangeMarks();
            applyButton.Enabled = !isClean;
        }

        Refresh();
    }

    /// <summary>
    /// With pending edits, marks the selected set node if its state string contains "1" anywhere (a
    /// "-1" field counts), and marks setNameLabel and each button whose field is exactly "-1",
    /// never adding a second asterisk. When clean, strips one trailing asterisk from every group
    /// and set node, the six buttons and setNameLabel. The dirty branch needs selectedSetNode and
    /// an entry for selectedSetPath.
    /// </summary>
    private void UpdateChangeMarks()
    {
        if (!isClean)
        {
            if (!selectedSetNode.Text.EndsWith('*') && setStates[selectedSetPath].IndexOf("1", StringComparison.Ordinal) > -1)
            {
                selectedSetNode.Text += "*";
            }

            // Split keeps empty fields, so positions stay fixed; for example "0|-1|0|0|0|0|0"
            // marks only iconButton5.
            string[] states = setStates[selectedSetPath].Split("|", StringSplitOptions.None);

            if (states[0] == "-1" && !setNameLabel.Text.EndsWith('*'))
            {
                setNameLabel.Text += "*";
            }

            if (states[1] == "-1" && !iconButton5.Text.EndsWith('*'))
            {
                iconButton5.Text += "*";
            }

            if (states[2] == "-1" && !iconButton4.Text.EndsWith('*'))
            {
                iconButton4.Text += "*";
            }

            if (states[3] == "-1" && !iconButton3.Text.EndsWith('*'))
            {
                iconButton3.Text += "*";
            }

            if (states[4] == "-1" && !iconButton2.Text.EndsWith('*'))
            {
                iconButton2.Text += "*";
            }

            if (states[5] == "-1" && !iconButton1.Text.EndsWith('*'))
            {
                iconButton1.Text += "*";
            }

            if (states[6] == "-1" && !iconButton0.Text.EndsWith('*'))
            {
                iconButton0.Text += "*";
                return;
            }
        }
        else
        {
            for (int i = 0, last = setsTree.Nodes.Count - 1; i <= last; i++)
            {
                if (setsTree.Nodes[i].Text.EndsWith('*'))
                {
                    setsTree.Nodes[i].Text = setsTree.Nodes[i].Text.Substring(0, setsTree.Nodes[i].Text.Length - 1);
                }

                for (int j = 0, lastChild = setsTree.Nodes[i].Nodes.Count - 1; j <= lastChild; j++)
                {
                    if (setsTree.Nodes[i].Nodes[j].Text.EndsWith('*'))
                    {
                        setsTree.Nodes[i].Nodes[j].Text = setsTree.Nodes[i].Nodes[j].Text.Substring(0, setsTree.Nodes[i].Nodes[j].Text.Length - 1);
                    }
                }
            }

            if (iconButton0.Text.EndsWith('*'))
            {
                iconButton0.Text = iconButton0.Text.Substring(0, iconButton0.Text.Length - 1);
            }

            if (iconButton1.Text.EndsWith('*'))
            {
                iconButton1.Text = iconButton1.Text.Substring(0, iconButton1.Text.Length - 1);
            }

            if (iconButton2.Text.EndsWith('*'))
            {
                iconButton2.Text = iconButton2.Text.Substring(0, iconButton2.Text.Length - 1);
            }

            if (iconButton3.Text.EndsWith('*'))
            {
                iconButton3.Text = iconButton3.Text.Substring(0, iconButton3.Text.Length - 1);
            }

            if (iconButton4.Text.EndsWith('*'))
            {
                iconButton4.Text = iconButton4.Text.Substring(0, iconButton4.Text.Length - 1);
            }

            if (iconButton5.Text.EndsWith('*'))
            {
                iconButton5.Text = iconButton5.Text.Substring(0, iconButton5.Text.Length - 1);
            }

            if (setNameLabel.Text.EndsWith('*'))
            {
                setNameLabel.Text = setNameLabel.Text.Substring(0, setNameLabel.Text.Length - 1);
            }
        }
    }

    /// <summary>
    /// Brings the label and six buttons in line with the newly selected set: a "-1" field adds an
    /// asterisk, "0" removes one, and any other value leaves the text as it is. Unlike
    /// UpdateChangeMarks it never touches tree nodes, so marks left by the previously selected set
    /// are corrected without changing the tree.
    /// </summary>
    private void UpdateIconMarks()
    {
        if (!isClean)
        {
            string[] states = setStates[selectedSetPath].Split("|", StringSplitOptions.None);

            if (states[0] == "-1" && !setNameLabel.Text.EndsWith('*'))
            {
                setNameLabel.Text += "*";
            }

            if (states[1] == "-1" && !iconButton5.Text.EndsWith('*'))
            {
                iconButton5.Text += "*";
            }

            if (states[2] == "-1" && !iconButton4.Text.EndsWith('*'))
            {
                iconButton4.Text += "*";
            }

            if (states[3] == "-1" && !iconButton3.Text.EndsWith('*'))
            {
                iconButton3.Text += "*";
            }

            if (states[4] == "-1" && !iconButton2.Text.EndsWith('*'))
            {
                iconButton2.Text += "*";
            }

            if (states[5] == "-1" && !iconButton1.Text.EndsWith('*'))
            {
                iconButton1.Text += "*";
            }

            if (states[6] == "-1" && !iconButton0.Text.EndsWith('*'))
            {
                iconButton0.Text += "*";
            }

            if (states[0] == "0" && setNameLabel.Text.EndsWith('*'))
            {
                setNameLabel.Text = setNameLabel.Text.Substring(0, setNameLabel.Text.Length - 1);
            }

            if (states[1] == "0" && iconButton5.Text.EndsWith('*'))
            {
                iconButton5.Text = iconButton5.Text.Substring(0, iconButton5.Text.Length - 1);
            }

            if (states[2] == "0" && iconButton4.Text.EndsWith('*'))
            {
                iconButton4.Text = iconButton4.Text.Substring(0, iconButton4.Text.Length - 1);
            }

            if (states[3] == "0" && iconButton3.Text.EndsWith('*'))
            {
                iconButton3.Text = iconButton3.Text.Substring(0, iconButton3.Text.Length - 1);
            }

            if (states[4] == "0" && iconButton2.Text.EndsWith('*'))
            {
                iconButton2.Text = iconButton2.Text.Substring(0, iconButton2.Text.Length - 1);
            }

            if (states[5] == "0" && iconButton1.Text.EndsWith('*'))
            {
                iconButton1.Text = iconButton1.Text.Substring(0, iconButton1.Text.Length - 1);
            }

            if (states[6] == "0" && iconButton0.Text.EndsWith('*'))
            {
                iconButton0.Text = iconButton0.Text.Substring(0, iconButton0.Text.Length - 1);
                return;
            }
        }
        else
        {
            if (iconButton0.Text.EndsWith('*'))
            {
                iconButton0.Text = iconButton0.Text.Substring(0, iconButton0.Text.Length - 1);
            }

            if (iconButton1.Text.EndsWith('*'))
            {
                iconButton1.Text = iconButton1.Text.Substring(0, iconButton1.Text.Length - 1);
            }

            if (iconButton2.Text.EndsWith('*'))
            {
                iconButton2.Text = iconButton2.Text.Substring(0, iconButton2.Text.Length - 1);
            }

            if (iconButton3.Text.EndsWith('*'))
            {
                iconButton3.Text = iconButton3.Text.Substring(0, iconButton3.Text.Length - 1);
            }

            if (iconButton4.Text.EndsWith('*'))
            {
                iconButton4.Text = iconButton4.Text.Substring(0, iconButton4.Text.Length - 1);
            }

            if (iconButton5.Text.EndsWith('*'))
            {
                iconButton5.Text = iconButton5.Text.Substring(0, iconButton5.Text.Length - 1);
            }

            if (setNameLabel.Text.EndsWith('*'))
            {
                setNameLabel.Text = setNameLabel.Text.Substring(0, setNameLabel.Text.Length - 1);
            }
        }
    }

    /// <summary>
    /// A first pass counts set nodes to size the array, and a second fills it in group order, then
    /// child order; a null Tag becomes an empty string. For example, groups with 2, 0 and 1
    /// children give three paths at positions 0, 1 and 2.
    /// </summary>
    private string[] CollectSetPaths()
    {
        int count = 0;
        int position = -1;

        for (int i = 0, last = setsTree.Nodes.Count - 1; i <= last; i++)
        {
            for (int j = 0, lastChild = setsTree.Nodes[i].Nodes.Count - 1; j <= lastChild; j++)
            {
                count++;
            }
        }

        string[] paths = new string[count];

        for (int i = 0, last = setsTree.Nodes.Count - 1; i <= last; i++)
        {
            for (int j = 0, lastChild = setsTree.Nodes[i].Nodes.Count - 1; j <= lastChild; j++)
            {
                position++;
                paths[position] = setsTree.Nodes[i].Nodes[j].Tag?.ToString() ?? "";
            }
        }

        return paths;
    }

    /// <summary>
    /// Rebuilds setStates from the tree rather than from disk, giving every set node the default
    /// state string; two nodes with the same Tag would make Add throw ArgumentException.
    /// </summary>
    private void ResetStates()
    {
        setStates.Clear();
        string[] paths = CollectSetPaths();
        int last = paths.Length - 1;

        for (int i = 0; i <= last; i++)
        {
            setStates.Add(paths[i], Strings.Lookup(""));
        }
    }

    /// <summary>
    /// Rewrites one field of a set's state with the numeric text from CoreUtilities.GetBoolText;
    /// setPath must already be a key, and position must be below the field count or the array
    /// access throws.
    /// </summary>
    private void SetState(string setPath, int position, bool value)
    {
        string[] states = setStates[setPath].Split("|", StringSplitOptions.None);
        states[position] = CoreUtilities.GetBoolText(value, PhaseKind.Numeric);
        setStates[setPath] = JoinStates(states);
    }

    /// <summary>
    /// Reverses the Split in SetState: each field is followed by a pipe and the last pipe is
    /// dropped, so ["0","-1"] gives "0|-1|" and then "0|-1".
    /// </summary>
    private string JoinStates(string[] states)
    {
        string result = null;

        for (int i = 0, last = states.Length - 1; i <= last; i++)
        {
            result = result + states[i] + "|";
        }

        return StringExtensions.DropRight(result, 1);
    }

    /// <summary>
    /// Scales the longer side to 48 and the shorter in proportion, then draws the result onto a
    /// transparent 48x48 bitmap. For example, 100x50 gives 48x24, since round(50*48/100)=24, drawn
    /// at left 1 and top round((48-24)/2)=12; 60x120 gives 24x48, drawn at left 12 and top 0.
    /// </summary>
    private Bitmap FitToSquare(Bitmap source)
    {
        int height = 0;
        int width = 0;

        if (source.Height > source.Width)
        {
            height = 48;
            width = (int)Math.Round((double)(source.Width * 48) / (double)source.Height);
        }
        else if (source.Height == source.Width)
        {
            height = 48;
            width = 48;
        }
        else if (source.Height < source.Width)
        {
            height = (int)Math.Round((double)(source.Height * 48) / (double)source.Width);
            width = 48;
        }

        Bitmap scaled = new Bitmap(source, width, height);
        Bitmap result = new Bitmap(48, 48);
        Graphics graphics = Graphics.FromImage(result);
        graphics.Clear(Color.Transparent);
        int left;
        int top = 0;
        left = width >= 48 ? 1 : (int)Math.Round((48 - width) / 2d);
        top = top >= 48 ? 1 : (int)Math.Round((48 - height) / 2d);
        graphics.DrawImage(scaled, left, top);
        return result;
    }

    /// <summary>
    /// Handles both renames and the naming of a newly added node; nothing happens when the edit was
    /// cancelled.
    /// </summary>
    private void SetsTree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
        if (!e.CancelEdit)
        {
            if (!isAddingNode)
            {
                // A null label means the user left the text unchanged.
                if (e.Label == null)
                {
                    return;
                }

                // A label equal to the start of the current text returns without renaming: for the
                // text "Blue", both "Blue" and "Bl" stop here.
                if (e.Label.Length <= e.Node.Text.Length)
                {
                    if ((e.Label ?? "") == (StringExtensions.Left(e.Node.Text, e.Label.Length, "") ?? ""))
                    {
                        return;
                    }
                }

                // Adds back the asterisk that BeforeLabelEdit stripped when the name changed, or
                // when the group had one before the edit.
                if ((e.Label ?? "") != (e.Node.Text ?? ""))
                {
                    e.Node.Text += "*";
                }
                else if (groupWasMarked)
                {
                    e.Node.Text += "*";
                }

                string newPath;
                // directory keeps the old path from Tag, so the state can still be looked up under
                // it after Tag has moved to newPath; the rename stays within the same parent
                // location.
                PhysicalDirectory directory = new PhysicalDirectory(e.Node.Tag?.ToString());
                newPath = FsPath.JoinStringPart(directory.Location, e.Label).ToString();
                e.Node.Tag = newPath;
                directory.Rename(e.Label, ReplaceFlags);
                // A group rename moves every child's path and state to the new parent: for group
                // Icons\A renamed to B, child Icons\A\x becomes Icons\B\x. The old value is read
                // inside the Add call, before Remove deletes the old key.
                if (e.Node.Parent == null)
                {
                    foreach (TreeNode child in e.Node.Nodes)
                    {
                        string childPath = newPath + "\\" + Path.GetFileName(child.Tag?.ToString());
                        setStates.Add(childPath, setStates[child.Tag?.ToString()]);
                        setStates.Remove(child.Tag?.ToString());
                        child.Tag = childPath;
                    }
                    selectedGroupPath = e.Node.IsSelected ? newPath : selectedGroupPath;
                }
                else
                {
                    // For a set, the state moves from the old key to the new one, and
                    // selectedSetPath follows when this node is selected, so later icon
                    // replacements write to the renamed folder.
                    string state = setStates[directory.PathText];
                    setStates.Remove(directory.PathText);
                    setStates.Add(newPath, state);
                    selectedSetPath = e.Node.IsSelected ? newPath : selectedSetPath;
                }
                isClean = false;
                groupWasMarked = false;
                return;
            }

            // In adding mode, an untouched label (null, since the placeholder text is empty) or an
            // empty one removes the placeholder without touching disk; otherwise a top-level node
            // becomes a group directory and a child node a set directory.
            if (string.IsNullOrEmpty(e.Label))
            {
                e.Node.Remove();
            }
            else
            {
                if (e.Node.Parent == null)
                {
                    CreateGroup(e.Node, e.Label);
                }
                else
                {
                    CreateIconSet(e.Node, e.Label);
                }

                e.Node.Text += "*";
                isClean = false;
                applyButton.Enabled = !isClean;
            }

            // Only this path clears isAddingNode; renames return earlier and never reach it.
            isAddingNode = false;
        }
    }

    /// <summary>
    /// Creates the set directory under the parent group's Tag and writes files 0.ico to 5.ico, each
    /// built from the same placeholder resource image with the eight-image layout ReplaceIcon uses.
    /// </summary>
    private void CreateIconSet(TreeNode node, string name)
    {
        string setPath = node.Parent.Tag?.ToString() + "\\" + name;
        Directory.CreateDirectory(setPath);

        for (int i = 0; i <= 5; i++)
        {
            int iconIndex = i;
            Bitmap placeholder = new Bitmap(ImageResources2.Image38);
            Icon icon;
            Image image = placeholder;
            icon = Icon.FromHandle(placeholder.GetHicon());
            string iconPath = setPath + "\\" + iconIndex.ToString() + ".ico";
            FileStream stream = new FileStream(iconPath, FileMode.Create);
            BinaryWriter writer = new BinaryWriter(stream);
            icon.Save(stream);
            writer.Close();
            IconFile iconFile = new IconFile(iconPath);
            iconFile.Images.RemoveAt(0);
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size48x48, 32) { Picture = new Bitmap(image, 48, 48) });
            iconFile.Images.AddImage(new IconImage(new Size(36, 36), 32) { Picture = new Bitmap(image, 36, 36) });
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size24x24, 32) { Picture = new Bitmap(image, 24, 24) });
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size16x16, 32) { Picture = new Bitmap(image, 16, 16) });
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size48x48, 8) { Picture = new Bitmap(image, 48, 48) });
            iconFile.Images.AddImage(new IconImage(new Size(36, 36), 8) { Picture = new Bitmap(image, 36, 36) });
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size24x24, 8) { Picture = new Bitmap(image, 24, 24) });
            iconFile.Images.AddImage(new IconImage(BitmapLoader.Size16x16, 8) { Picture = new Bitmap(image, 16, 16) });
            iconFile.Save(iconPath);
        }

        // Tag is set before the selection below because selecting fires AfterSelect, which reads
        // Tag into selectedSetPath and loads the six files just written.
        node.Tag = setPath;
        // New sets use fixed image 2 instead of an appended icon image.
        node.ImageIndex = 2;
        node.SelectedImageIndex = 2;
        node.Text += "*";
        // The state entry is added before selecting, because AfterSelect's UpdateIconMarks looks
        // it up whenever edits are pending.
        setStates.Add(setPath, Strings.Lookup(""));
        setsTree.SelectedNode = node;
    }

    /// <summary>
    /// Creates a directory named after the label under LocaleEntry.ItemsRoot through EnsureCreated,
    /// and gives the node group images 0 and 1, as LoadTree does.
    /// </summary>
    private void CreateGroup(TreeNode node, string name)
    {
        PhysicalDirectory group = PhysicalDirectory.Join(LocaleEntry.ItemsRoot, name).EnsureCreated(null, GroupCreateAttributes, false, default(FeatureFlags2));
        node.Tag = group.PathText;
        node.ImageIndex = 0;
        node.SelectedImageIndex = 1;
        node.Text += "*";
        setsTree.SelectedNode = node;
    }

    /// <summary>
    /// A group selection clears the set path and node and disables the icon buttons. A set
    /// selection records its path, its parent's path and its node, then refreshes the marks, loads
    /// the six icons and rebuilds all six tooltips from selectedSetPath.
    /// </summary>
    private void SetsTree_AfterSelect(object sender, TreeViewEventArgs e)
    {
        if (!isDragging)
        {
            if (e.Node.Parent == null)
            {
                selectedSetPath = "";
                selectedGroupPath = e.Node.Tag?.ToString() ?? "";
                selectedSetNode = null;
                ShowIcons(false);
                return;
            }

            selectedSetPath = e.Node.Tag?.ToString() ?? "";
            selectedGroupPath = e.Node.Parent.Tag?.ToString() ?? "";
            selectedSetNode = e.Node;
            UpdateIconMarks();
            ShowIcons(true);
            UpdateTooltips();
        }
    }

    /// <summary>
    /// Strips a trailing asterisk so the editor shows the bare name, and remembers whether a group
    /// had one; nodes that are being added are left alone.
    /// </summary>
    private void SetsTree_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
        if (!isAddingNode)
        {
            if (e.Node.Parent == null && e.Node.Text.EndsWith('*'))
            {
                groupWasMarked = true;
            }

            if (e.Node.Text.EndsWith('*'))
            {
                e.Node.Text = e.Node.Text.Substring(0, e.Node.Text.Length - 1);
            }
        }
    }

    /// <summary>
    /// false clears and disables the six buttons, strips their asterisks and empties and disables
    /// the name box; true loads N.ico at 48x48 into button N, enables them all and shows the set's
    /// folder name. All six files must exist for the true branch, or the Icon constructor throws.
    /// </summary>
    private void ShowIcons(bool visible)
    {
        if (!visible)
        {
            iconButton0.Image = null;
            iconButton1.Image = null;
            iconButton2.Image = null;
            iconButton3.Image = null;
            iconButton4.Image = null;
            iconButton5.Image = null;
            iconButton0.Enabled = false;
            iconButton1.Enabled = false;
            iconButton2.Enabled = false;
            iconButton3.Enabled = false;
            iconButton4.Enabled = false;
            iconButton5.Enabled = false;

            if (iconButton0.Text.EndsWith('*'))
            {
                iconButton0.Text = iconButton0.Text.Substring(0, iconButton0.Text.Length - 1);
            }

            if (iconButton1.Text.EndsWith('*'))
            {
                iconButton1.Text = iconButton1.Text.Substring(0, iconButton1.Text.Length - 1);
            }

            if (iconButton2.Text.EndsWith('*'))
            {
                iconButton2.Text = iconButton2.Text.Substring(0, iconButton2.Text.Length - 1);
            }

            if (iconButton3.Text.EndsWith('*'))
            {
                iconButton3.Text = iconButton3.Text.Substring(0, iconButton3.Text.Length - 1);
            }

            if (iconButton4.Text.EndsWith('*'))
            {
                iconButton4.Text = iconButton4.Text.Substring(0, iconButton4.Text.Length - 1);
            }

            if (iconButton5.Text.EndsWith('*'))
            {
                iconButton5.Text = iconButton5.Text.Substring(0, iconButton5.Text.Length - 1);
            }

            setNameBox.Text = "";
            setNameBox.Enabled = false;

            if (setNameLabel.Text.EndsWith('*'))
            {
                setNameLabel.Text = setNameLabel.Text.Substring(0, setNameLabel.Text.Length - 1);
                return;
            }
        }
        else
        {
            iconButton0.Image = new Icon(selectedSetPath + "\\0.ico", 48, 48).ToBitmap();
            iconButton1.Image = new Icon(selectedSetPath + "\\1.ico", 48, 48).ToBitmap();
            iconButton2.Image = new Icon(selectedSetPath + "\\2.ico", 48, 48).ToBitmap();
            iconButton3.Image = new Icon(selectedSetPath + "\\3.ico", 48, 48).ToBitmap();
            iconButton4.Image = new Icon(selectedSetPath + "\\4.ico", 48, 48).ToBitmap();
            iconButton5.Image = new Icon(selectedSetPath + "\\5.ico", 48, 48).ToBitmap();
            iconButton0.Enabled = true;
            iconButton1.Enabled = true;
            iconButton2.Enabled = true;
            iconButton3.Enabled = true;
            iconButton4.Enabled = true;
            iconButton5.Enabled = true;
            // This assignment raises TextChanged, which renames only while the box has focus, so
            // loading a set does not rename its folder.
            setNameBox.Text = Path.GetFileName(selectedSetPath);
            setNameBox.Enabled = true;
        }
    }

    private void SetNameBox_GotFocus(object sender, EventArgs e)
    {
        nameBoxFocused = true;
    }

    private void SetNameBox_LostFocus(object sender, EventArgs e)
    {
        nameBoxFocused = false;
    }

    /// <summary>
    /// While the box is focused, every change renames the directory at selectedSetPath to the box
    /// text and shows that name with an asterisk on the selected node.
    /// </summary>
    private void SetNameBox_TextChanged(object sender, EventArgs e)
    {
        if (nameBoxFocused)
        {
            setsTree.SelectedNode.Text = setNameBox.Text + "*";
            PhysicalDirectory directory = new PhysicalDirectory(selectedSetPath);
            directory.Rename(setNameBox.Text, ReplaceFlags);
        }
    }

    private void AddSetItem_Click(object sender, EventArgs e)
    {
        AddIconSet();
    }

    /// <summary>
    /// Adds an unnamed child under the selected group, or under the selected set's group, and
    /// starts editing it; isAddingNode makes the coming AfterLabelEdit create the directory. A node
    /// must be selected, because SelectedNode.Parent is read first.
    /// </summary>
    private void AddIconSet()
    {
        isAddingNode = true;
        TreeNode newNode = new TreeNode("", 0, 0)
        {
            ImageIndex = 2,
            SelectedImageIndex = 2
        };

        TreeNode groupNode = (setsTree.SelectedNode.Parent == null) ? setsTree.SelectedNode : setsTree.SelectedNode.Parent;
        groupNode.Nodes.Add(newNode);
        // The new node is the last direct child, so its index is the non-recursive count minus
        // one.
        int lastIndex = groupNode.GetNodeCount(false) - 1;
        groupNode.Nodes[lastIndex].EnsureVisible();
        groupNode.Nodes[lastIndex].BeginEdit();
    }

    private void AddGroupItem_Click(object sender, EventArgs e)
    {
        AddGroup();
    }

    /// <summary>
    /// Same flow at the root: the empty node is appended last and put into edit mode, and
    /// AfterLabelEdit then turns it into a group directory or removes it.
    /// </summary>
    private void AddGroup()
    {
        isAddingNode = true;
        TreeNode newNode = new TreeNode("", 0, 0);
        setsTree.Nodes.Add(newNode);
        setsTree.Nodes[setsTree.GetNodeCount(false) - 1].BeginEdit();
    }

    private void DeleteItem_Click(object sender, EventArgs e)
    {
        DeleteSelected();
    }

    /// <summary>
    /// Builds a 192x68 preview from file N.ico of the selected set at 16, 24, 32 and 48 pixels and
    /// attaches it as the super tooltip of button N. The y offsets 16, 12, 8 and 0 put every icon's
    /// vertical centre at 24 (16+8, 12+12, 8+16, 0+24), with the captions below at y 50.
    /// </summary>
    private void UpdateTooltip(int index)
    {
        Icon icon16 = new Icon(selectedSetPath + "\\" + index.ToString() + ".ico", BitmapLoader.Size16x16);
        Icon icon24 = new Icon(selectedSetPath + "\\" + index.ToString() + ".ico", BitmapLoader.Size24x24);
        Icon icon32 = new Icon(selectedSetPath + "\\" + index.ToString() + ".ico", BitmapLoader.Size32x32);
        Icon icon48 = new Icon(selectedSetPath + "\\" + index.ToString() + ".ico", BitmapLoader.Size48x48);
        Bitmap preview = new Bitmap(192, 68);
        Graphics graphics = Graphics.FromImage(preview);
        graphics.DrawIcon(icon16, 16, 16);
        graphics.DrawIcon(icon24, 60, 12);
        graphics.DrawIcon(icon32, 104, 8);
        graphics.DrawIcon(icon48, 144, 0);
        graphics.DrawString("32", new Font(FontFamily.GenericMonospace, 8.0f, FontStyle.Regular, GraphicsUnit.Point), Brushes.Black, 6.0f, 50.0f);
        graphics.DrawString("24", new Font(FontFamily.GenericMonospace, 8.0f, FontStyle.Regular, GraphicsUnit.Point), Brushes.Black, 54.0f, 50.0f);
        graphics.DrawString("8", new Font(FontFamily.GenericMonospace, 8.0f, FontStyle.Regular, GraphicsUnit.Point), Brushes.Black, 102.0f, 50.0f);
        graphics.DrawString("Авто", new Font(FontFamily.GenericMonospace, 8.0f, FontStyle.Regular, GraphicsUnit.Point), Brushes.Black, 150.0f, 50.0f);

        // An index outside 0 to 5 builds the preview but sets no tooltip.
        switch (index)
        {
            default:
                return;

            case 0:
                SuperTooltipService.SetSuperTooltip(iconButton0, new SuperTooltipInfo("Светлая", Strings.Lookup(""), "", preview, AlertStyle.InformationImage, (eTooltipColor)17));
                return;

            case 1:
                SuperTooltipService.SetSuperTooltip(iconButton1, new SuperTooltipInfo("Светлая*", Strings.Lookup(""), "", preview, AlertStyle.InformationImage, (eTooltipColor)17));
                return;

            case 2:
                SuperTooltipService.SetSuperTooltip(iconButton2, new SuperTooltipInfo("Темная", Strings.Lookup(""), "", preview, AlertStyle.InformationImage, (eTooltipColor)17));
                return;

            case 3:
                SuperTooltipService.SetSuperTooltip(iconButton3, new SuperTooltipInfo("Темная*", Strings.Lookup(""), "", preview, AlertStyle.InformationImage, (eTooltipColor)17));
                return;

            case 4:
                SuperTooltipService.SetSuperTooltip(iconButton4, new SuperTooltipInfo("Красная", Strings.Lookup(""), "", preview, AlertStyle.InformationImage, (eTooltipColor)17));
                return;

            case 5:
                SuperTooltipService.SetSuperTooltip(iconButton5, new SuperTooltipInfo("Красная*", Strings.Lookup(""), "", preview, AlertStyle.InformationImage, (eTooltipColor)17));
                return;
        }
    }

    /// <summary>
    /// Rebuilds all six tooltips, opening four sizes from each file, so every set selection creates
    /// 24 Icon objects.
    /// </summary>
    private void UpdateTooltips()
    {
        for (int i = 0; i <= 5; i++)
        {
            UpdateTooltip(i);
        }
    }

    /// <summary>
    /// Deletes the selected group or set after an optional confirmation; answering No only
    /// repaints. A group loses every child's state entry, its node and its directory tree; a set
    /// loses its state entry, node and directory.
    /// </summary>
    private void DeleteSelected()
    {
        if (setsTree.SelectedNode != null)
        {
            MessageResult answer;

            if (setsTree.SelectedNode.Parent == null)
            {
                if (AppSettings2.AppSettings.UIShowConfirmations)
                {
                    answer = MessageBox.Show(this, new MessageOptions(Strings.Lookup(""), Strings.Lookup(""), MessageIcon.Question, MessageButtons.Yes | MessageButtons.No, null), new DialogButtonInfo(Strings.Lookup(""), MessageResult.No), MessageFlags.None);
                }
                else
                {
                    answer = MessageResult.Yes;
                }

                if (answer == MessageResult.No)
                {
                    Refresh();
                    return;
                }

                string groupPath = setsTree.SelectedNode.Tag?.ToString();

                // Child states are removed before the node, because the loop walks the children of
                // the node that is still selected; after Remove the selection moves to another
                // node or to none.
                for (int i = 0, last = setsTree.SelectedNode.Nodes.Count - 1; i <= last; i++)
                {
                    setStates.Remove(setsTree.SelectedNode.Nodes[i].Tag?.ToString());
                }

                setsTree.SelectedNode.Remove();
                PhysicalDirectory.DeleteDirectory(groupPath, DeleteTreeFlags);
                isClean = false;
                applyButton.Enabled = !isClean;
                return;
            }

            if (AppSettings2.AppSettings.UIShowConfirmations)
            {
                answer = MessageBox.Show(this, new MessageOptions(Strings.Lookup(""), Strings.Lookup(""), MessageIcon.Question, MessageButtons.Yes | MessageButtons.No, null), new DialogButtonInfo(Strings.Lookup(""), MessageResult.No), MessageFlags.None);
            }
            else
            {
                answer = MessageResult.Yes;
            }

            if (answer == MessageResult.No)
            {
                Refresh();
                return;
            }

            // Tag is read while the node is still selected; after Remove, SelectedNode refers to
            // another node or null.
            string setPath = setsTree.SelectedNode.Tag?.ToString();
            setStates.Remove(setPath);
            setsTree.SelectedNode.Remove();
            PhysicalDirectory.DeleteDirectory(setPath, DeleteTreeFlags);
            isClean = false;
            applyButton.Enabled = !isClean;
        }
    }

    /// <summary>
    /// Completes dragging a set onto a group. The target is tree.SelectedNode, which DragOver moved
    /// to the node under the cursor. The source is selectedSetPath, which still names the set
    /// selected before the drag because AfterSelect ignored selections while isDragging was set.
    /// </summary>
    private void SetsTree_DragDrop(object sender, DragEventArgs e)
    {
        isDragging = false;

        if (!e.Data.GetDataPresent(Strings.Lookup(""), true))
        {
            return;
        }

        TreeView tree = (TreeView)sender;
        TreeNode dragged = (TreeNode)e.Data.GetData(Strings.Lookup(""));
        TreeNode target = tree.SelectedNode;
        string newPath = target.Tag?.ToString() + "\\" + Path.GetFileName(dragged.Tag?.ToString());
        PhysicalDirectory source = new PhysicalDirectory(selectedSetPath);

        // A KeyState of exactly 8 copies the directory into the target and keeps the dragged node;
        // any other state moves the directory and removes the dragged node. Either way newPath
        // must not already be a key, since Add throws ArgumentException on a duplicate.
        if (e.KeyState == 8)
        {
            setStates.Add(newPath, Strings.Lookup(""));
            source.CopyTree(FsPath.FromString(target.Tag?.ToString()), null, CopyTreeFlags, default(FeatureFlags), default(Window2));
        }
        else
        {
            setStates.Remove(selectedSetPath);
            setStates.Add(newPath, Strings.Lookup(""));
            source.MoveTo(FsPath.FromString(target.Tag?.ToString()), ReplaceFlags);
            dragged.Remove();
        }

        // The new node reuses the dragged node's images and text without a trailing asterisk;
        // isDragging is already false, so selecting it runs AfterSelect and loads the set at
        // newPath.
        TreeNode newNode = new TreeNode { Tag = newPath };
        string text = dragged.Text;
        newNode.Text = text[text.Length - 1] == '*' ? StringExtensions.DropRight(dragged.Text, 1) : dragged.Text;
        newNode.ImageIndex = dragged.ImageIndex;
        newNode.SelectedImageIndex = dragged.SelectedImageIndex;

        if (target == null)
        {
            tree.Nodes.Add(newNode);
        }
        else
        {
            target.Nodes.Add(newNode);
        }

        newNode.EnsureVisible();
        tree.SelectedNode = newNode;
    }

    /// <summary>
    /// Accepts only data present in the looked-up format; KeyState 8 gives Copy and any other state
    /// Move, matching the branch DragDrop takes.
    /// </summary>
    private void SetsTree_DragEnter(object sender, DragEventArgs e)
    {
        if (e.Data.GetDataPresent(Strings.Lookup(""), true))
        {
            e.Effect = e.KeyState == 8 ? DragDropEffects.Copy : DragDropEffects.Move;
            return;
        }

        e.Effect = DragDropEffects.None;
    }

    /// <summary>
    /// Works in two steps. When the node under the cursor differs from the selection, it selects
    /// that node and refuses the drop if that node is the dragged one or lies below it, otherwise
    /// leaving the effect as it was. On a later event over the same node, only a root group allows
    /// Copy or Move; anything else, empty space included, gets None.
    /// </summary>
    private void SetsTree_DragOver(object sender, DragEventArgs e)
    {
        if (!e.Data.GetDataPresent(Strings.Lookup(""), true))
        {
            return;
        }

        TreeView tree = (TreeView)sender;
        Point clientPoint = tree.PointToClient(new Point(e.X, e.Y));
        TreeNode target = tree.GetNodeAt(clientPoint);

        if (tree.SelectedNode != target)
        {
            tree.SelectedNode = target;
            TreeNode dragged = (TreeNode)e.Data.GetData(Strings.Lookup(""));

            for (; target != null; target = target.Parent)
            {
                if (target == dragged)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
            }

            return;
        }

        if (target != null && target.Parent == null)
        {
            e.Effect = e.KeyState == 8 ? DragDropEffects.Copy : DragDropEffects.Move;
            return;
        }

        e.Effect = DragDropEffects.None;
    }

    /// <summary>
    /// isDragging is set for every dragged item, but DoDragDrop starts only for set nodes, so
    /// groups cannot be dragged.
    /// </summary>
    private void SetsTree_ItemDrag(object sender, ItemDragEventArgs e)
    {
        isDragging = true;
        TreeNode node = e.Item as TreeNode;

        if (node != null && node.Parent != null)
        {
            DoDragDrop(e.Item, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Scroll);
        }
    }

    /// <summary>
    /// Clears tips shown by NodeMouseHover once the pointer leaves the tree.
    /// </summary>
    private void SetsTree_MouseLeave(object sender, EventArgs e)
    {
        TipsHost.RefreshTips(true);
    }

    private void SetsTree_MouseMove(object sender, MouseEventArgs e)
    {
        lastMousePosition = e.Location;
    }

    /// <summary>
    /// Clears the current tip, then, for set nodes only, shows one with the node text and an icon
    /// grid rendered at 32 from the set's folder, placed at the last MouseMove position in screen
    /// coordinates.
    /// </summary>
    private void SetsTree_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
    {
        TipsHost.RefreshTips(true);

        if (e.Node?.Parent != null)
        {
            TipsHost.ShowTip(e.Node.Text, Strings.Lookup(""), null, LocaleEntry.RenderIconGrid(FsPath.FromString(e.Node.Tag?.ToString()), 32), setsTree.PointToScreen(lastMousePosition), default(bool?), default(RgbColor?), false);
        }
    }

    /// <summary>
    /// Starts a label edit on the selected node; BeforeLabelEdit and AfterLabelEdit then handle the
    /// asterisk and the directory rename.
    /// </summary>
    private void RenameItem_Click(object sender, EventArgs e)
    {
        setsTree.SelectedNode.BeginEdit();
    }

    /// <summary>
    /// For a selected set, stores in ActiveIconSetIndex the position of the LocaleEntry whose
    /// source path equals the node's Tag; a group or no selection does nothing.
    /// </summary>
    private void ActivateItem_Click(object sender, EventArgs e)
    {
        if (setsTree.SelectedNode != null && setsTree.SelectedNode.Parent != null)
        {
            AppSettings2.AppSettings.ActiveIconSetIndex = EnumerableExtensions.FindIndexFrom(LocaleEntry.Entries, new Predicate<LocaleEntry>(entry => entry.Source.PathText == setsTree.SelectedNode.Tag?.ToString()), 0, 0);
        }
    }

    /// <summary>
    /// components owns treeImages, which was created with it as its container, so disposing
    /// components also disposes the image list.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out the controls and wires every handler; the tree's image list starts with
    /// resource images and key names for indices 0 to 2, which LoadTree keeps. setNameBox and
    /// setNameLabel start hidden, and ShowIcons only toggles the box's Enabled.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(IconSetEditor));
        setsPanel = new ExpandablePanel();
        setsInnerPanel = new System.Windows.Forms.Panel();
        setsTree = new TreeView();
        setsTree.AfterLabelEdit += new NodeLabelEditEventHandler(SetsTree_AfterLabelEdit);
        setsTree.AfterSelect += new TreeViewEventHandler(SetsTree_AfterSelect);
        setsTree.BeforeLabelEdit += new NodeLabelEditEventHandler(SetsTree_BeforeLabelEdit);
        setsTree.DragDrop += new DragEventHandler(SetsTree_DragDrop);
        setsTree.DragEnter += new DragEventHandler(SetsTree_DragEnter);
        setsTree.DragOver += new DragEventHandler(SetsTree_DragOver);
        setsTree.ItemDrag += new ItemDragEventHandler(SetsTree_ItemDrag);
        setsTree.MouseLeave += new EventHandler(SetsTree_MouseLeave);
        setsTree.MouseMove += new MouseEventHandler(SetsTree_MouseMove);
        setsTree.NodeMouseHover += new TreeNodeMouseHoverEventHandler(SetsTree_NodeMouseHover);
        treeImages = new ImageList(components);
        treeToolbar = new Bar();
        addContainer = new ItemContainer();
        addGroupItem = new ButtonItem();
        addGroupItem.Click += new EventHandler(AddGroupItem_Click);
        addSetItem = new ButtonItem();
        addSetItem.Click += new EventHandler(AddSetItem_Click);
        renameContainer = new ItemContainer();
        renameItem = new ButtonItem();
        renameItem.Click += new EventHandler(RenameItem_Click);
        activateContainer = new ItemContainer();
        activateItem = new ButtonItem();
        activateItem.Click += new EventHandler(ActivateItem_Click);
        deleteContainer = new ItemContainer();
        deleteItem = new ButtonItem();
        deleteItem.Click += new EventHandler(DeleteItem_Click);
        cancelButton = new ButtonX();
        cancelButton.Click += new EventHandler(CancelButton_Click);
        okButton = new ButtonX();
        okButton.Click += new EventHandler(OkButton_Click);
        iconsPanel = new ExpandablePanel();
        iconsInnerPanel = new System.Windows.Forms.Panel();
        hintLabel = new Label();
        iconButtonsPanel = new PanelEx();
        iconButton0 = new ButtonX();
        iconButton0.Click += new EventHandler(IconButton0_Click);
        iconButton1 = new ButtonX();
        iconButton1.Click += new EventHandler(IconButton1_Click);
        iconButton2 = new ButtonX();
        iconButton2.Click += new EventHandler(IconButton2_Click);
        iconButton3 = new ButtonX();
        iconButton3.Click += new EventHandler(IconButton3_Click);
        iconButton4 = new ButtonX();
        iconButton4.Click += new EventHandler(IconButton4_Click);
        iconButton5 = new ButtonX();
        iconButton5.Click += new EventHandler(IconButton5_Click);
        setNameBox = new TextBox();
        setNameBox.GotFocus += new EventHandler(SetNameBox_GotFocus);
        setNameBox.LostFocus += new EventHandler(SetNameBox_LostFocus);
        setNameBox.TextChanged += new EventHandler(SetNameBox_TextChanged);
        setNameLabel = new Label();
        openIconDialog = new OpenFileDialog();
        applyButton = new ButtonX();
        applyButton.Click += new EventHandler(ApplyButton_Click);
        setsPanel.SuspendLayout();
        setsInnerPanel.SuspendLayout();
        ((ISupportInitialize)treeToolbar).BeginInit();
        iconsPanel.SuspendLayout();
        iconsInnerPanel.SuspendLayout();
        iconButtonsPanel.SuspendLayout();
        SuspendLayout();

        setsPanel.CanvasColor = SystemColors.Control;
        setsPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
        setsPanel.Controls.Add(setsInnerPanel);
        setsPanel.ExpandButtonVisible = false;
        setsPanel.Location = new Point(4, 4);
        setsPanel.Name = Strings.Lookup("");
        setsPanel.Size = new Size(181, 304);
        setsPanel.Style.Alignment = StringAlignment.Center;
        setsPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
        setsPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.BarBackground2;
        setsPanel.Style.BackgroundImagePosition = eBackgroundImagePosition.Tile;
        setsPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
        setsPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
        setsPanel.Style.GradientAngle = 90;
        setsPanel.TabIndex = 1;
        setsPanel.TitleStyle.Alignment = StringAlignment.Center;
        setsPanel.TitleStyle.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        setsPanel.TitleStyle.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
        setsPanel.TitleStyle.Border = eBorderType.SingleLine;
        setsPanel.TitleStyle.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        setsPanel.TitleStyle.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        setsPanel.TitleStyle.GradientAngle = 90;
        setsPanel.TitleText = Strings.Lookup("");

        setsInnerPanel.BackColor = Color.Transparent;
        setsInnerPanel.Controls.Add(setsTree);
        setsInnerPanel.Controls.Add(treeToolbar);
        setsInnerPanel.Dock = DockStyle.Fill;
        setsInnerPanel.Location = new Point(0, 26);
        setsInnerPanel.Name = Strings.Lookup("");
        setsInnerPanel.Padding = new Padding(3);
        setsInnerPanel.Size = new Size(181, 278);
        setsInnerPanel.TabIndex = 1;

        setsTree.Dock = DockStyle.Fill;
        setsTree.HideSelection = false;
        setsTree.ImageIndex = 0;
        setsTree.ImageList = treeImages;
        setsTree.LabelEdit = true;
        setsTree.Location = new Point(3, 28);
        setsTree.Name = Strings.Lookup("");
        setsTree.SelectedImageIndex = 0;
        setsTree.Size = new Size(175, 247);
        setsTree.TabIndex = 4;

        treeImages.ImageStream = (ImageListStreamer)resources.GetObject(Strings.Lookup(""));
        ImagePlaceholders.Fill(treeImages, 3);
        treeImages.TransparentColor = Color.Transparent;
        treeImages.Images.SetKeyName(0, Strings.Lookup(""));
        treeImages.Images.SetKeyName(1, Strings.Lookup(""));
        treeImages.Images.SetKeyName(2, Strings.Lookup(""));

        treeToolbar.Dock = DockStyle.Top;
        treeToolbar.DockSide = eDockSide.Document;
        treeToolbar.Items.AddRange(new BaseItem[] { addContainer, renameContainer, activateContainer, deleteContainer });
        treeToolbar.Location = new Point(3, 3);
        treeToolbar.Name = Strings.Lookup("");
        treeToolbar.Size = new Size(175, 25);
        treeToolbar.Stretch = true;
        treeToolbar.Style = eDotNetBarStyle.Office2007;
        treeToolbar.TabIndex = 3;
        treeToolbar.TabStop = false;
        treeToolbar.Text = Strings.Lookup("");

        addContainer.BeginGroup = true;
        addContainer.Name = Strings.Lookup("");
        addContainer.SubItems.AddRange(new BaseItem[] { addGroupItem, addSetItem });

        addGroupItem.Image = (Image)resources.GetObject(Strings.Lookup(""));
        addGroupItem.ImagePaddingHorizontal = 8;
        addGroupItem.Name = Strings.Lookup("");
        addGroupItem.Text = Strings.Lookup("");
        addGroupItem.Tooltip = Strings.Lookup("");

        addSetItem.Image = (Image)resources.GetObject(Strings.Lookup(""));
        addSetItem.ImagePaddingHorizontal = 8;
        addSetItem.Name = Strings.Lookup("");
        addSetItem.Text = Strings.Lookup("");
        addSetItem.Tooltip = Strings.Lookup("");

        renameContainer.BeginGroup = true;
        renameContainer.Name = Strings.Lookup("");
        renameContainer.SubItems.AddRange(new BaseItem[] { renameItem });

        renameItem.Image = (Image)resources.GetObject(Strings.Lookup(""));
        renameItem.ImagePaddingHorizontal = 8;
        renameItem.Name = Strings.Lookup("");
        renameItem.Text = Strings.Lookup("");
        renameItem.Tooltip = Strings.Lookup("");

        activateContainer.BeginGroup = true;
        activateContainer.Name = Strings.Lookup("");
        activateContainer.SubItems.AddRange(new BaseItem[] { activateItem });

        activateItem.Image = (Image)resources.GetObject(Strings.Lookup(""));
        activateItem.ImagePaddingHorizontal = 8;
        activateItem.Name = Strings.Lookup("");
        activateItem.Text = Strings.Lookup("");
        activateItem.Tooltip = Strings.Lookup("");

        deleteContainer.BeginGroup = true;
        deleteContainer.Name = Strings.Lookup("");
        deleteContainer.SubItems.AddRange(new BaseItem[] { deleteItem });

        deleteItem.Image = (Image)resources.GetObject(Strings.Lookup(""));
        deleteItem.ImagePaddingHorizontal = 8;
        deleteItem.Name = Strings.Lookup("");
        deleteItem.Text = Strings.Lookup("");
        deleteItem.Tooltip = Strings.Lookup("");

        cancelButton.AccessibleRole = AccessibleRole.PushButton;
        cancelButton.BackColor = Color.Transparent;
        cancelButton.ColorTable = (eButtonColor)7;
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(381, 314);
        cancelButton.Name = Strings.Lookup("");
        cancelButton.Size = new Size(74, 25);
        cancelButton.TabIndex = 6;
        cancelButton.Text = Strings.Lookup("");

        okButton.AccessibleRole = AccessibleRole.PushButton;
        okButton.BackColor = Color.Transparent;
        okButton.ColorTable = (eButtonColor)7;
        okButton.DialogResult = DialogResult.OK;
        okButton.Location = new Point(301, 314);
        okButton.Name = Strings.Lookup("");
        okButton.Size = new Size(74, 25);
        okButton.TabIndex = 5;
        okButton.Text = Strings.Lookup("");

        iconsPanel.CanvasColor = SystemColors.Control;
        iconsPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
        iconsPanel.Controls.Add(iconsInnerPanel);
        iconsPanel.ExpandButtonVisible = false;
        iconsPanel.Location = new Point(191, 4);
        iconsPanel.Name = Strings.Lookup("");
        iconsPanel.Size = new Size(345, 304);
        iconsPanel.Style.Alignment = StringAlignment.Center;
        iconsPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
        iconsPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.BarBackground2;
        iconsPanel.Style.BackgroundImagePosition = eBackgroundImagePosition.Tile;
        iconsPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
        iconsPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
        iconsPanel.Style.GradientAngle = 90;
        iconsPanel.TabIndex = 7;
        iconsPanel.TitleStyle.Alignment = StringAlignment.Center;
        iconsPanel.TitleStyle.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        iconsPanel.TitleStyle.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
        iconsPanel.TitleStyle.Border = eBorderType.SingleLine;
        iconsPanel.TitleStyle.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        iconsPanel.TitleStyle.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        iconsPanel.TitleStyle.GradientAngle = 90;
        iconsPanel.TitleText = Strings.Lookup("");

        iconsInnerPanel.BackColor = Color.Transparent;
        iconsInnerPanel.Controls.Add(hintLabel);
        iconsInnerPanel.Controls.Add(iconButtonsPanel);
        iconsInnerPanel.Controls.Add(setNameBox);
        iconsInnerPanel.Controls.Add(setNameLabel);
        iconsInnerPanel.Dock = DockStyle.Fill;
        iconsInnerPanel.Location = new Point(0, 26);
        iconsInnerPanel.Name = Strings.Lookup("");
        iconsInnerPanel.Padding = new Padding(3);
        iconsInnerPanel.Size = new Size(345, 278);
        iconsInnerPanel.TabIndex = 1;

        hintLabel.Location = new Point(10, 3);
        hintLabel.Name = Strings.Lookup("");
        hintLabel.Size = new Size(325, 40);
        hintLabel.TabIndex = 16;
        hintLabel.Text = Strings.Lookup("");
        hintLabel.TextAlign = ContentAlignment.MiddleCenter;

        iconButtonsPanel.CanvasColor = SystemColors.Control;
        iconButtonsPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
        iconButtonsPanel.Controls.Add(iconButton0);
        iconButtonsPanel.Controls.Add(iconButton1);
        iconButtonsPanel.Controls.Add(iconButton2);
        iconButtonsPanel.Controls.Add(iconButton3);
        iconButtonsPanel.Controls.Add(iconButton4);
        iconButtonsPanel.Controls.Add(iconButton5);
        iconButtonsPanel.Location = new Point(10, 46);
        iconButtonsPanel.Name = Strings.Lookup("");
        iconButtonsPanel.Size = new Size(325, 222);
        iconButtonsPanel.Style.Alignment = StringAlignment.Center;
        iconButtonsPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        iconButtonsPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
        iconButtonsPanel.Style.Border = eBorderType.SingleLine;
        iconButtonsPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        iconButtonsPanel.Style.CornerDiameter = 5;
        iconButtonsPanel.Style.CornerType = eCornerType.Rounded;
        iconButtonsPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        iconButtonsPanel.Style.GradientAngle = 90;
        iconButtonsPanel.TabIndex = 2;

        iconButton0.AccessibleRole = AccessibleRole.PushButton;
        iconButton0.ColorTable = (eButtonColor)3;
        iconButton0.DialogResult = DialogResult.OK;
        iconButton0.Image = (Image)resources.GetObject(Strings.Lookup(""));
        iconButton0.ImagePosition = eImagePosition.Top;
        iconButton0.Location = new Point(218, 115);
        iconButton0.Name = "b0";
        iconButton0.Size = new Size(100, 100);
        iconButton0.TabIndex = 15;
        iconButton0.Text = Strings.Lookup("");

        iconButton1.AccessibleRole = AccessibleRole.PushButton;
        iconButton1.ColorTable = (eButtonColor)3;
        iconButton1.DialogResult = DialogResult.OK;
        iconButton1.Image = (Image)resources.GetObject(Strings.Lookup(""));
        iconButton1.ImagePosition = eImagePosition.Top;
        iconButton1.Location = new Point(112, 115);
        iconButton1.Name = "b1";
        iconButton1.Size = new Size(100, 100);
        iconButton1.TabIndex = 14;
        iconButton1.Text = Strings.Lookup("");

        iconButton2.AccessibleRole = AccessibleRole.PushButton;
        iconButton2.ColorTable = (eButtonColor)3;
        iconButton2.DialogResult = DialogResult.OK;
        iconButton2.Image = (Image)resources.GetObject(Strings.Lookup(""));
        iconButton2.ImagePosition = eImagePosition.Top;
        iconButton2.Location = new Point(6, 115);
        iconButton2.Name = "b2";
        iconButton2.Size = new Size(100, 100);
        iconButton2.TabIndex = 13;
        iconButton2.Text = Strings.Lookup("");

        iconButton3.AccessibleRole = AccessibleRole.PushButton;
        iconButton3.ColorTable = (eButtonColor)3;
        iconButton3.DialogResult = DialogResult.OK;
        iconButton3.Image = (Image)resources.GetObject(Strings.Lookup(""));
        iconButton3.ImagePosition = eImagePosition.Top;
        iconButton3.Location = new Point(218, 8);
        iconButton3.Name = "b3";
        iconButton3.Size = new Size(100, 100);
        iconButton3.TabIndex = 12;
        iconButton3.Text = Strings.Lookup("");

        iconButton4.AccessibleRole = AccessibleRole.PushButton;
        iconButton4.ColorTable = (eButtonColor)3;
        iconButton4.DialogResult = DialogResult.OK;
        iconButton4.Image = (Image)resources.GetObject(Strings.Lookup(""));
        iconButton4.ImagePosition = eImagePosition.Top;
        iconButton4.Location = new Point(112, 8);
        iconButton4.Name = "b4";
        iconButton4.Size = new Size(100, 100);
        iconButton4.TabIndex = 11;
        iconButton4.Text = Strings.Lookup("");

        iconButton5.AccessibleRole = AccessibleRole.PushButton;
        iconButton5.ColorTable = (eButtonColor)3;
        iconButton5.DialogResult = DialogResult.OK;
        iconButton5.Image = (Image)resources.GetObject(Strings.Lookup(""));
        iconButton5.ImagePosition = eImagePosition.Top;
        iconButton5.Location = new Point(6, 8);
        iconButton5.Name = "b5";
        iconButton5.Size = new Size(100, 100);
        iconButton5.TabIndex = 10;
        iconButton5.Text = Strings.Lookup("");

        setNameBox.Location = new Point(51, 15);
        setNameBox.Name = Strings.Lookup("");
        setNameBox.Size = new Size(284, 20);
        setNameBox.TabIndex = 1;
        setNameBox.Visible = false;

        setNameLabel.AutoSize = true;
        setNameLabel.Location = new Point(7, 18);
        setNameLabel.Name = Strings.Lookup("");
        setNameLabel.Size = new Size(38, 13);
        setNameLabel.TabIndex = 0;
        setNameLabel.Text = Strings.Lookup("");
        setNameLabel.Visible = false;

        openIconDialog.Filter = Strings.Lookup("");
        openIconDialog.SupportMultiDottedExtensions = true;

        applyButton.AccessibleRole = AccessibleRole.PushButton;
        applyButton.BackColor = Color.Transparent;
        applyButton.ColorTable = (eButtonColor)7;
        applyButton.Location = new Point(461, 314);
        applyButton.Name = Strings.Lookup("");
        applyButton.Size = new Size(74, 25);
        applyButton.TabIndex = 8;
        applyButton.Text = Strings.Lookup("");

        AcceptButton = okButton;
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(540, 348);
        ControlBox = false;
        Controls.Add(setsPanel);
        Controls.Add(iconsPanel);
        Controls.Add(okButton);
        Controls.Add(cancelButton);
        Controls.Add(applyButton);
        Name = Strings.Lookup("");
        Padding = new Padding(1);
        Text = Strings.Lookup("");
        setsPanel.ResumeLayout(false);
        setsInnerPanel.ResumeLayout(false);
        ((ISupportInitialize)treeToolbar).EndInit();
        iconsPanel.ResumeLayout(false);
        iconsInnerPanel.ResumeLayout(false);
        iconsInnerPanel.PerformLayout();
        iconButtonsPanel.ResumeLayout(false);
        Load += new EventHandler(IconSetEditor_Load);
        ResumeLayout(false);
    }

    private IContainer components;
    private ExpandablePanel setsPanel;
    private System.Windows.Forms.Panel setsInnerPanel;
    private TreeView setsTree;
    /// <summary>
    /// Indices 0 and 1 serve group nodes (normal and selected), 2 serves sets created in this
    /// session, and 3 onward holds one 16x16 icon per loaded set in LoadTree order.
    /// </summary>
    private ImageList treeImages;
    private Bar treeToolbar;
    private ItemContainer addContainer;
    private ButtonItem addGroupItem;
    private ButtonItem addSetItem;
    private ItemContainer renameContainer;
    private ButtonItem renameItem;
    private ItemContainer activateContainer;
    private ButtonItem activateItem;
    private ItemContainer deleteContainer;
    private ButtonItem deleteItem;
    private ButtonX cancelButton;
    private ButtonX okButton;
    private ExpandablePanel iconsPanel;
    private System.Windows.Forms.Panel iconsInnerPanel;
    private Label hintLabel;
    private PanelEx iconButtonsPanel;
    /// <summary>
    /// iconButtonN shows and replaces file N.ico; on screen 5, 4 and 3 form the top row and 2, 1
    /// and 0 the bottom row.
    /// </summary>
    private ButtonX iconButton0;
    private ButtonX iconButton1;
    private ButtonX iconButton2;
    private ButtonX iconButton3;
    private ButtonX iconButton4;
    private ButtonX iconButton5;
    private TextBox setNameBox;
    private Label setNameLabel;
    private OpenFileDialog openIconDialog;
    private ButtonX applyButton;
}
