/*
 * Provides a dialog that adds a new diary entry or edits one held in DiaryEntry.All, including its
 * name, text, type, level, date, time zone, flag and thumbnail. A caller runs LoadEntry first: it
 * refills the level list, picks add or edit mode, and fills the controls. OK runs
 * AddOrEditNoteDialog, which checks the input, then builds or updates the entry, sets DialogResult
 * to OK, refreshes dependent views and closes. The image field is shared by the picture button,
 * the file import and the save path, and whatever it holds at save time becomes the thumbnail.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Appearance = Infragistics.Win.Appearance;
using Color = System.Drawing.Color;
using TimeZoneInfo = System.TimeZoneInfo;
using Image = System.Drawing.Image;
using Label = System.Windows.Forms.Label;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

/// <summary>
///     Диалоговое окно добавления/редактирования заметки.
/// </summary>
internal class EntryEditorForm : TooltipHostForm
{
    /// <summary>
    ///     Диалоговое окно загрузки заметки из файла.
    /// </summary>
    private static readonly OpenFileDialog loadFileDlg;

    /// <summary>
    ///     Режим добавления/редактирования заметки.
    /// </summary>
    private bool isAdd = true;

    /// <summary>
    ///     Заметка для редактирования.
    /// </summary>
    private int editNote;

    /// <summary>
    ///     Изображение заметки.
    /// </summary>
    private Image image;

    /// <summary>
    /// Owns the image list, so disposing the form through Dispose also releases the image list.
    /// </summary>
    private IContainer components;
    private HelpProvider helpProvider;
    private Label noteBoxLabel;
    private Label createDateLabel;
    private Label noteTypeLabel;
    private Label TextLabel;
    /// <summary>
    /// Supplies the icons for the type combo: its first item uses image 0 and its second uses image
    /// 1.
    /// </summary>
    private ImageList notesImages;
    private UltraDateTimeEditor createDate;
    private UltraComboEditor editNoteType;
    private UltraComboEditor editNoteLevel;
    private Label levelLabel;
    private GroupPanel notesGroupPanel;
    private ButtonX addEditNoteSave;
    private ButtonX addEditNoteCancel;
    private UltraTextEditor noteBox;
    private UltraTextEditor noteBoxAppointment;
    private ButtonX pictureBoxEdit;
    private ButtonItem pastePictureBtnItem;
    private ButtonItem clearPictureBtnItem;
    private UltraCheckEditor createAppointment;
    private Label tzLabel;
    private UltraTimeZoneEditor createDateTZEditor;
    private ButtonX loadFromFile;
    private Label tzImageBox;
    private Label tzDescriptionLabel;

    /// <summary>
    ///     Конструктор.
    /// </summary>
    public EntryEditorForm()
    {
        // This must run first, because the next lines assign to createDate and tzDescriptionLabel,
        // which it creates.
        InitializeComponent();

        this.createDate.MaskInput = DateTimeHelper.GetEditMask(AccessFlags2.All, true);

        var tzName = string.Empty;

        // получим имя текущего часового пояса
        try
        {
            // If reading the local time zone name throws, the error is swallowed and the
            // description label shows empty text.
            tzName = string.Empty + MarketFormatting.LocalTimeZone.DisplayName;
        }
        catch
        {
            // ignored
        }

        // Concatenation with string.Empty turns a null name into an empty string, so Text is never
        // null here.
        this.tzDescriptionLabel.Text = string.Empty + tzName + string.Empty;
    }

    /// <summary>
    ///     Загрузка заметки в форму.
    /// </summary>
    /// <param name="editNote"> Заметка для редактирования. </param>
    internal void LoadEntry(int editNote = -1)
    {
        // The levels are refilled on every call so they follow the current IncludeHidden setting,
        // and this must come before SetEditNoteLevel, which matches against these items.
        FillLevelsCombo();
        // When appointments are off, the checkbox is hidden, adding saves Flagged as false and
        // editing keeps the stored Flagged value.
        this.createAppointment.Visible = AppSettings2.AppSettings.AppointmentsEnabled;

        // Becomes true only when the UTC zone was selected for an entry, so that the final block
        // does not replace it with the local zone.
        var isLocalCurrent = false;

        // The default -1 means add mode, and any other value is used as an index into
        // DiaryEntry.All.
        if (editNote == -1) // режим добавления
        {
            this.isAdd = true;

            this.editNoteType.SelectedIndex = 0;

            // устанавливаем уровень выбранной заметки, если возможно, иначе выбираем первый уровень
            try
            {
                // Preselects the level of the first item selected in the main form's icon picker,
                // and any null in the chain or any exception falls back to the first level.
                var levelId = MainForm.Instance?.IconPicker?.SelectedItems?.FirstOrDefault()?.Level;

                if (levelId.HasValue)
                {
                    this.SetEditNoteLevel(levelId.Value);
                }
                else
                {
                    this.editNoteLevel.SelectedIndex = 0;
                }
            }
            catch
            {
                this.editNoteLevel.SelectedIndex = 0;
            }

            this.createDate.DateTime = DiaryEntry.DefaultDate;

            this.Text = string.Empty;
            this.noteBox.Text = string.Empty;
        }
        else // режим редактирования
        {
            var note = DiaryEntry.All[editNote];
            // When no entry is found, the controls are left as they are and isAdd keeps its
            // previous value, which starts as true.
            if (note != null)
            {
                this.isAdd = false;
                this.editNote = editNote;
                this.noteBox.Text = note.Name;
                this.noteBoxAppointment.Text = note.Label4;
                this.createAppointment.Checked = note.Flagged;

                // Category 1 maps to index 0 and 2 to index 1, the reverse of the SelectedIndex +
                // 1 cast used on save.
                this.editNoteType.SelectedIndex = (int)note.Category - 1;

                // Entries with ShiftsToNoon show their stored date unchanged with UTC selected,
                // while the others are converted with MarketFormatting.ToLocalTime and get the
                // local zone below.
                if (note.ShiftsToNoon)
                {
                    this.createDate.DateTime = note.Date;

                    try
                    {
                        this.createDateTZEditor.Value =
                            this.createDateTZEditor.FindByStandardName(TimeZoneInfo.Utc.StandardName);

                        isLocalCurrent = true;
                    }
                    catch
                    {
                        // ignored
                    }
                }
                else
                {
                    this.createDate.DateTime = MarketFormatting.ToLocalTime(note.Date);
                }

                this.SetEditNoteLevel(note.Level);

                if (note.Thumbnail != null)
                {
                    // The field and the button share the same bitmap, so saving without touching
                    // the picture writes the thumbnail back unchanged.
                    this.image = this.pictureBoxEdit.Image = note.Thumbnail;
                }

                this.Text = $@"{note.Id2}";
            }
        }

        // Runs in both modes, and if the zone lookup fails the editor keeps its current value.
        try
        {
            if (!isLocalCurrent)
            {
                this.createDateTZEditor.Value =
                    this.createDateTZEditor.FindByStandardName(MarketFormatting.LocalTimeZone.StandardName);
            }
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// Scans the items in order, converts each DataValue to int (0 if conversion fails) and selects
    /// the first match; for example, with ids 3 and 5, a levelId of 5 selects the second item, and
    /// no match leaves the selection unchanged.
    /// </summary>
    private void SetEditNoteLevel(int levelId)
    {
        for (int i = 0, count = this.editNoteLevel.Items.Count - 1; i <= count; i++)
        {
            var currentItem = this.editNoteLevel.Items[i];
            if (ValueConversions.ToIntFromNumeric(currentItem.DataValue, 0) == levelId)
            {
                this.editNoteLevel.SelectedItem = currentItem;
                break;
            }
        }
    }

    /// <summary>
    ///     Заполнение выпадающего списка уровней заметок.
    /// </summary>
    private void FillLevelsCombo()
    {
        // Clearing first stops items from piling up over repeated LoadEntry calls, and each item
        // stores the level Id as its DataValue and the Name as its text.
        this.editNoteLevel.Items.Clear();
        this.editNoteLevel.Items.AddRange(
            TreeItem.GetAll(AppSettings2.AppSettings.IncludeHidden)
                .Select(static e => new ValueListItem(e.Id, e.Name))
                .ToArray()
        );
    }

    /// <summary>
    ///     Метод выполнения операции с заметкой.
    /// </summary>
    private void AddOrEditNoteDialog()
    {
        // An empty name or no selected type shows a warning and returns, which leaves the dialog
        // open and DialogResult unchanged.
        if (string.IsNullOrEmpty(this.noteBox.Text) || this.editNoteType.SelectedItem == null)
        {
            MessageBox.Show(
                this,
                new MessageOptions(string.Empty, string.Empty, MessageIcon.Warning, MessageButtons.OK, null),
                default(DialogButtonInfo),
                MessageFlags.None
            );

            return;
        }

        // If the typed level text matches no item, SelectedItem is null and the id is resolved
        // from the text by EntryCollection.ResolveId.
        var subTypeId = this.editNoteLevel.SelectedItem == null
            ? EntryCollection.ResolveId(this.editNoteLevel.Text)
            : ValueConversions.ToIntFromNumeric(this.editNoteLevel.SelectedItem.DataValue, 0);

        if (this.isAdd) // добавляем новую заметку
        {
            // The entry is flagged only when appointments are enabled and the box is checked.
            var createAppointmentCondition = AppSettings2.AppSettings.AppointmentsEnabled && this.createAppointment.Checked;
            var note = new DiaryEntry(
                this.SelectedDateTime,
                (AppointmentType)(this.editNoteType.SelectedIndex + 1),
                this.noteBox.Text,
                this.noteBoxAppointment.Text,
                0,
                subTypeId,
                createAppointmentCondition
            );

            DiaryEntry.All.Insert(note);
            // A null image, either never loaded or cleared, saves the entry without a thumbnail.
            note.Thumbnail = this.image;
        }
        else // редактируем существующую заметку
        {
            var note = DiaryEntry.All[this.editNote];
            if (note != null)
            {
                note.Name = this.noteBox.Text;
                note.Label4 = this.noteBoxAppointment.Text;
                note.Category = (AppointmentType)(this.editNoteType.SelectedIndex + 1);
                // SelectedDateTime reads the entered date together with the zone chosen in
                // createDateTZEditor.
                note.Date = this.SelectedDateTime;

                if (AppSettings2.AppSettings.AppointmentsEnabled)
                {
                    note.Flagged = this.createAppointment.Checked;
                }

                note.Level = subTypeId;
                note.Thumbnail = this.image;

                // This flag is set only on the edit path.
                DiaryEntry.ConsumeFlag = true;
            }
        }

        // DialogResult is set before Close so the caller reads OK.
        this.DialogResult = DialogResult.OK;

        DateTimeHelper.RefreshAfterUpdate();

        this.Close();
    }

    /// <summary>
    ///     Дата и время создания заметки по выбранному часовому поясу.
    /// </summary>
    internal DateTime SelectedDateTime => DateTimeHelper.ReadTimeZoneDate(this.createDateTZEditor, this.createDate.DateTime);

    /// <summary>
    ///     Метод события при нажатии кнопки OK.
    /// </summary>
    /// <param name="sender"> Параметр не используется. </param>
    /// <param name="р"> Параметр не используется. </param>
    private void ButtonOK_Click(
        object sender,
        EventArgs р
    )
    {
        this.AddOrEditNoteDialog();
    }

    /// <summary>
    ///     Метод события при нажатии кнопки Отмена.
    /// </summary>
    /// <param name="sender"> Параметр не используется. </param>
    /// <param name="e"> Параметр не используется. </param>
    private void ButtonCancel_Click(
        object sender,
        EventArgs e
    ) => this.Close();

    /// <summary>
    ///     Метод для обработки события при загрузке изображения.
    /// </summary>
    private void LoadingImage()
    {
        // A null result, such as a cancelled pick, leaves the current image in place.
        var bitmap = DateTimeHelper.LoadIconBitmap(this);
        if (bitmap != null)
        {
            this.image = this.pictureBoxEdit.Image = bitmap;
        }
    }

    /// <summary>
    ///     Метод события при клике на область изображения.
    /// </summary>
    /// <param name="sender"> Параметр не используется. </param>
    /// <param name="e"> Параметр не используется. </param>
    private void PictureBoxEdit_Click(
        object sender,
        EventArgs e
    ) => this.LoadingImage();

    /// <summary>
    ///     Метод очистки изображения.
    /// </summary>
    private void ClearPicture()
    {
        // Clearing the field makes the next save store no thumbnail, and the button goes back to
        // the placeholder set in InitializeComponent.
        this.image = null;
        this.pictureBoxEdit.Image = ImageResources2.Image50;
    }

    /// <summary>
    ///     Метод события при нажатии кнопки очистки изображения.
    /// </summary>
    /// <param name="sender"> Параметр не используется. </param>
    /// <param name="e"> Параметр не используется. </param>
    private void ToolStripMenuItemClearPicture_Click(
        object sender,
        EventArgs e
    ) => this.ClearPicture();

    /// <summary>
    ///     Загрузка заметки из файла.
    /// </summary>
    private void LoadFromFile()
    {
        // The import runs only when AccessChecker.Request passes this check.
        if (!Guard<bool>.IsTrue(AccessChecker.Request(ProductCatalog.ProductDefinitions.MirrorSetting, Priority.Normal, default(AccessOptions), null)))
        {
            return;
        }

        // The dialog is the static one created in the static constructor and shared by every
        // instance, and a null result means no file was chosen.
        var file = FileDialogHelper.ShowOpenFile(
            loadFileDlg,
            false,
            string.Empty,
            Environment.SpecialFolder.MyDocuments,
            this,
            string.Empty
        );

        if (file == null)
        {
            return;
        }

        try
        {
            // The file text is parsed into items, and an empty list ends the import silently,
            // while read or parse exceptions go to the catch below.
            var items = EntryParser.ParseItems(file.ReadAllText(default(TextEncoding), Tier.Standard));
            if (items.Count == 0)
            {
                return;
            }

            // Only the first valid item is used, and any others are ignored.
            var entry = items.FirstOrDefault(static e => e.IsValid);
            if (!entry.IsValid)
            {
                return;
            }

            this.noteBox.Text = entry.Name;
            this.noteBoxAppointment.Text = entry.Note;
            // The date goes into the editor as stored, and the time zone editor is left unchanged.
            this.createDate.DateTime = entry.Date;

            // Event selects index 0 and Reminder index 1, and other types keep the current
            // selection.
            if (entry.Type == AppointmentType.Event || entry.Type == AppointmentType.Reminder)
            {
                this.editNoteType.SelectedIndex = entry.Type == AppointmentType.Event ? 0 : 1;
            }

            if (ArrayHelpers.HasItems(entry.Thumbnail))
            {
                try
                {
                    using var stream = new MemoryStream(entry.Thumbnail);
                    // The stored bytes are decoded and scaled to 54 by 54 with bicubic
                    // interpolation in Zoom mode, and decode failures are ignored so the previous
                    // image stays.
                    var bitmap = ImageOperations.ResizeToBitmap(
                        new Bitmap(stream),
                        54,
                        54,
                        GraphicsSettings.FromInterpolationMode(InterpolationMode.HighQualityBicubic),
                        default(ImageOptions),
                        Mode2.Zoom
                    );

                    this.image = this.pictureBoxEdit.Image = bitmap;
                }
                catch
                {
                    // ignored
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure in reading or parsing is reported through the application logger rather
            // than shown as a crash.
            AppSettings2.Logger.ReportError(string.Empty, string.Empty, ex, null, MessageFlags.None);
        }
    }

    /// <summary>
    ///     Метод события при нажатии кнопки загрузки заметки из файла.
    /// </summary>
    /// <param name="sender"> Параметр не используется. </param>
    /// <param name="e"> Параметр не используется. </param>
    private void LoadFromFile_Click(
        object sender,
        EventArgs e
    ) => this.LoadFromFile();

    /// <summary>
    ///     Освобождение ресурсов формы.
    /// </summary>
    /// <param name="disposing"> Очистить ресурсы. </param>
    protected override void Dispose(
        bool disposing
    )
    {
        // Only managed components are released here, and only when called with disposing true.
        if (disposing &&
            this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    ///     Метод инициализации компонента.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        var valueListItemImage = new ValueListItem();
        var appearanceImage = new Appearance();
        var valueListItemNoImage = new ValueListItem();
        var appearanceNoImage = new Appearance();
        var resources = new ComponentResourceManager(typeof(EntryEditorForm));
        this.helpProvider = new HelpProvider();
        this.editNoteLevel = new UltraComboEditor();
        this.levelLabel = new Label();
        this.createDate = new UltraDateTimeEditor();
        this.editNoteType = new UltraComboEditor();
        this.notesImages = new ImageList(this.components);
        this.noteBoxLabel = new Label();
        this.createDateLabel = new Label();
        this.noteTypeLabel = new Label();
        this.TextLabel = new Label();
        this.notesGroupPanel = new GroupPanel();
        this.tzDescriptionLabel = new Label();
        this.tzImageBox = new Label();
        this.tzLabel = new Label();
        this.createDateTZEditor = new UltraTimeZoneEditor();
        this.createAppointment = new UltraCheckEditor();
        this.pictureBoxEdit = new ButtonX();
        this.pastePictureBtnItem = new ButtonItem();
        this.clearPictureBtnItem = new ButtonItem();
        this.noteBoxAppointment = new UltraTextEditor();
        this.noteBox = new UltraTextEditor();
        this.addEditNoteCancel = new ButtonX();
        this.addEditNoteSave = new ButtonX();
        this.loadFromFile = new ButtonX();
        ((ISupportInitialize)this.editNoteLevel).BeginInit();
        ((ISupportInitialize)this.createDate).BeginInit();
        ((ISupportInitialize)this.editNoteType).BeginInit();
        this.notesGroupPanel.SuspendLayout();
        ((ISupportInitialize)this.createDateTZEditor).BeginInit();
        ((ISupportInitialize)this.noteBoxAppointment).BeginInit();
        ((ISupportInitialize)this.noteBox).BeginInit();
        this.SuspendLayout();
        this.editNoteLevel.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
        this.editNoteLevel.Location = new Point(53, 67);
        this.editNoteLevel.Name = string.Empty;
        this.editNoteLevel.Size = new Size(241, 21);
        this.editNoteLevel.TabIndex = 4;
        this.levelLabel.AutoSize = true;
        this.levelLabel.Location = new Point(5, 70);
        this.levelLabel.Name = string.Empty;
        this.levelLabel.Size = new Size(39, 13);
        this.levelLabel.TabIndex = 10;
        this.levelLabel.Text = string.Empty;
        this.createDate.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
        this.createDate.Location = new Point(103, 102);
        this.createDate.Name = "BD";
        this.createDate.Size = new Size(286, 21);
        this.createDate.SpinButtonDisplayStyle = ButtonDisplayStyle.OnMouseEnter;
        this.createDate.TabIndex = 5;
        this.editNoteType.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
        this.editNoteType.DropDownStyle = DropDownStyle.DropDown;
        this.editNoteType.ImageList = this.notesImages;
        appearanceImage.Image = 0;
        valueListItemImage.Appearance = appearanceImage;
        valueListItemImage.DataValue = 1;
        valueListItemImage.DisplayText = string.Empty;
        appearanceNoImage.Image = 1;
        valueListItemNoImage.Appearance = appearanceNoImage;
        valueListItemNoImage.DataValue = 2;
        valueListItemNoImage.DisplayText = string.Empty;
        this.editNoteType.Items.AddRange(
            new[]
            {
                valueListItemImage, valueListItemNoImage
            }
        );
        this.editNoteType.Location = new Point(53, 35);
        this.editNoteType.Name = "TypeCB";
        this.editNoteType.Size = new Size(241, 21);
        this.editNoteType.TabIndex = 3;
        this.notesImages.ColorDepth = ColorDepth.Depth32Bit;
        this.notesImages.ImageStream = (ImageListStreamer)resources.GetObject("noteImages.ImageStream");
        ImagePlaceholders.Fill(this.notesImages, 4);
        this.notesImages.TransparentColor = Color.Transparent;
        this.notesImages.Images.SetKeyName(0, string.Empty);
        this.notesImages.Images.SetKeyName(1, string.Empty);
        this.notesImages.Images.SetKeyName(2, string.Empty);
        this.notesImages.Images.SetKeyName(3, string.Empty);
        this.noteBoxLabel.AutoSize = true;
        this.noteBoxLabel.Location = new Point(5, 293);
        this.noteBoxLabel.Name = "NoteLabel";
        this.noteBoxLabel.Size = new Size(111, 13);
        this.noteBoxLabel.TabIndex = 4;
        this.noteBoxLabel.Text = string.Empty;
        this.createDateLabel.AutoSize = true;
        this.createDateLabel.Location = new Point(5, 106);
        this.createDateLabel.Name = "DateLabel";
        this.createDateLabel.Size = new Size(86, 13);
        this.createDateLabel.TabIndex = 3;
        this.createDateLabel.Text = string.Empty;
        this.noteTypeLabel.AutoSize = true;
        this.noteTypeLabel.Location = new Point(5, 38);
        this.noteTypeLabel.Name = "TypeLabel";
        this.noteTypeLabel.Size = new Size(45, 13);
        this.noteTypeLabel.TabIndex = 2;
        this.noteTypeLabel.Text = string.Empty;
        this.TextLabel.AutoSize = true;
        this.TextLabel.Location = new Point(5, 6);
        this.TextLabel.Name = "CaptionLabel";
        this.TextLabel.Size = new Size(38, 13);
        this.TextLabel.TabIndex = 0;
        this.TextLabel.Text = string.Empty;
        this.notesGroupPanel.BackColor = Color.Transparent;
        this.notesGroupPanel.CanvasColor = SystemColors.Control;
        this.notesGroupPanel.ColorSchemeStyle = eDotNetBarStyle.Office2007;
        this.notesGroupPanel.Controls.Add(this.noteBoxAppointment);
        this.notesGroupPanel.Controls.Add(this.tzDescriptionLabel);
        this.notesGroupPanel.Controls.Add(this.tzImageBox);
        this.notesGroupPanel.Controls.Add(this.tzLabel);
        this.notesGroupPanel.Controls.Add(this.createDateTZEditor);
        this.notesGroupPanel.Controls.Add(this.createAppointment);
        this.notesGroupPanel.Controls.Add(this.pictureBoxEdit);
        this.notesGroupPanel.Controls.Add(this.noteBox);
        this.notesGroupPanel.Controls.Add(this.editNoteLevel);
        this.notesGroupPanel.Controls.Add(this.levelLabel);
        this.notesGroupPanel.Controls.Add(this.TextLabel);
        this.notesGroupPanel.Controls.Add(this.createDate);
        this.notesGroupPanel.Controls.Add(this.editNoteType);
        this.notesGroupPanel.Controls.Add(this.noteTypeLabel);
        this.notesGroupPanel.Controls.Add(this.createDateLabel);
        this.notesGroupPanel.Controls.Add(this.noteBoxLabel);
        this.notesGroupPanel.Location = new Point(9, 9);
        this.notesGroupPanel.Name = "GroupBox1";
        this.notesGroupPanel.Size = new Size(406, 401);
        this.notesGroupPanel.Style.BackColor = Color.FromArgb(170, 255, 255, 255);
        this.notesGroupPanel.Style.BackColor2 = Color.FromArgb(170, 255, 255, 255);
        this.notesGroupPanel.Style.BackColorGradientAngle = 90;
        this.notesGroupPanel.Style.BorderBottom = eStyleBorderType.Solid;
        this.notesGroupPanel.Style.BorderBottomWidth = 1;
        this.notesGroupPanel.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
        this.notesGroupPanel.Style.BorderLeft = eStyleBorderType.Solid;
        this.notesGroupPanel.Style.BorderLeftWidth = 1;
        this.notesGroupPanel.Style.BorderRight = eStyleBorderType.Solid;
        this.notesGroupPanel.Style.BorderRightWidth = 1;
        this.notesGroupPanel.Style.BorderTop = eStyleBorderType.Solid;
        this.notesGroupPanel.Style.BorderTopWidth = 1;
        this.notesGroupPanel.Style.CornerDiameter = 7;
        this.notesGroupPanel.Style.CornerType = eCornerType.Rounded;
        this.notesGroupPanel.Style.TextAlignment = eStyleTextAlignment.Center;
        this.notesGroupPanel.Style.TextColorSchemePart = eColorSchemePart.PanelText;
        this.notesGroupPanel.Style.TextLineAlignment = eStyleTextAlignment.Near;
        this.notesGroupPanel.StyleMouseDown.CornerType = eCornerType.Square;
        this.notesGroupPanel.StyleMouseOver.CornerType = eCornerType.Square;
        this.notesGroupPanel.TabIndex = 8;
        this.tzDescriptionLabel.Location = new Point(41, 158);
        this.tzDescriptionLabel.Name = "TZDescriptionLabel";
        this.tzDescriptionLabel.Size = new Size(354, 127);
        this.tzDescriptionLabel.TabIndex = 25;
        this.tzImageBox.Image = AlertStyle.Information;
        this.tzImageBox.Location = new Point(0, 150);
        this.tzImageBox.Name = "TZImageBox";
        this.tzImageBox.Size = new Size(45, 44);
        this.tzImageBox.TabIndex = 24;
        this.tzLabel.AutoSize = true;
        this.tzLabel.Location = new Point(5, 133);
        this.tzLabel.Name = "TimeZoneLabel";
        this.tzLabel.Size = new Size(85, 13);
        this.tzLabel.TabIndex = 23;
        this.tzLabel.Text = string.Empty;
        this.createDateTZEditor.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
        this.createDateTZEditor.Location = new Point(103, 129);
        this.createDateTZEditor.Name = "TZ";
        this.createDateTZEditor.Size = new Size(286, 21);
        this.createDateTZEditor.TabIndex = 22;
        this.createAppointment.Checked = true;
        this.createAppointment.CheckState = CheckState.Checked;
        this.createAppointment.Location = new Point(222, 288);
        this.createAppointment.Name = "appointmentCheckBox";
        this.createAppointment.Size = new Size(167, 22);
        this.createAppointment.TabIndex = 7;
        this.createAppointment.Text = string.Empty;
        this.pictureBoxEdit.AccessibleRole = AccessibleRole.PushButton;
        this.pictureBoxEdit.BackgroundImageLayout = ImageLayout.None;
        this.pictureBoxEdit.Image = ImageResources2.Image50;
        this.pictureBoxEdit.ImagePosition = eImagePosition.Top;
        this.pictureBoxEdit.Location = new Point(300, 3);
        this.pictureBoxEdit.Name = "PictureBoxEdit";
        this.pictureBoxEdit.Size = new Size(89, 89);
        this.pictureBoxEdit.SplitButton = true;
        this.pictureBoxEdit.SubItems.AddRange(
            new BaseItem[]
            {
                this.pastePictureBtnItem, this.clearPictureBtnItem
            }
        );
        this.pictureBoxEdit.TabIndex = 6;
        this.pictureBoxEdit.Text = string.Empty;
        this.pictureBoxEdit.Click += this.PictureBoxEdit_Click;
        this.pastePictureBtnItem.GlobalItem = false;
        this.pastePictureBtnItem.Name = string.Empty;
        this.pastePictureBtnItem.Text = string.Empty;
        this.pastePictureBtnItem.Click += this.PictureBoxEdit_Click;
        this.clearPictureBtnItem.GlobalItem = false;
        this.clearPictureBtnItem.Name = string.Empty;
        this.clearPictureBtnItem.Text = string.Empty;
        this.clearPictureBtnItem.Click += this.ToolStripMenuItemClearPicture_Click;
        this.noteBoxAppointment.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
        this.noteBoxAppointment.Location = new Point(8, 311);
        this.noteBoxAppointment.Multiline = true;
        this.noteBoxAppointment.Name = "appoitmentText";
        this.noteBoxAppointment.Scrollbars = ScrollBars.Both;
        this.noteBoxAppointment.Size = new Size(381, 73);
        this.noteBoxAppointment.TabIndex = 8;
        this.noteBox.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
        this.noteBox.Location = new Point(53, 3);
        this.noteBox.Name = "TextBox";
        this.noteBox.Size = new Size(241, 21);
        this.noteBox.TabIndex = 1;
        this.addEditNoteCancel.AccessibleRole = AccessibleRole.PushButton;
        this.addEditNoteCancel.BackColor = Color.Transparent;
        this.addEditNoteCancel.ColorTable = eButtonColor.OrangeWithBackground;
        this.addEditNoteCancel.DialogResult = DialogResult.Cancel;
        this.addEditNoteCancel.Location = new Point(340, 420);
        this.addEditNoteCancel.Name = "ButtonCancel";
        this.addEditNoteCancel.Size = new Size(75, 23);
        this.addEditNoteCancel.TabIndex = 10;
        this.addEditNoteCancel.Text = string.Empty;
        this.addEditNoteCancel.Click += this.ButtonCancel_Click;
        this.addEditNoteSave.AccessibleRole = AccessibleRole.PushButton;
        this.addEditNoteSave.BackColor = Color.Transparent;
        this.addEditNoteSave.ColorTable = eButtonColor.OrangeWithBackground;
        this.addEditNoteSave.Location = new Point(259, 420);
        this.addEditNoteSave.Name = "ButtonOK";
        this.addEditNoteSave.Size = new Size(75, 23);
        this.addEditNoteSave.TabIndex = 9;
        this.addEditNoteSave.Text = string.Empty;
        this.addEditNoteSave.Click += this.ButtonOK_Click;
        this.loadFromFile.AccessibleRole = AccessibleRole.PushButton;
        this.loadFromFile.BackColor = Color.Transparent;
        this.loadFromFile.ColorTable = eButtonColor.OrangeWithBackground;
        this.loadFromFile.Location = new Point(9, 420);
        this.loadFromFile.Name = "LoadPictureDialog";
        this.loadFromFile.Size = new Size(134, 23);
        this.loadFromFile.TabIndex = 11;
        this.loadFromFile.Text = string.Empty;
        this.loadFromFile.Click += this.LoadFromFile_Click;
        this.AcceptButton = this.addEditNoteSave;
        this.AutoScaleDimensions = new SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.addEditNoteCancel;
        this.ClientSize = new Size(424, 451);
        this.Controls.Add(this.loadFromFile);
        this.Controls.Add(this.notesGroupPanel);
        this.Controls.Add(this.addEditNoteCancel);
        this.Controls.Add(this.addEditNoteSave);
        this.Name = "AddEditNoteDialog";
        this.Text = string.Empty;
        ((ISupportInitialize)this.editNoteLevel).EndInit();
        ((ISupportInitialize)this.createDate).EndInit();
        ((ISupportInitialize)this.editNoteType).EndInit();
        this.notesGroupPanel.ResumeLayout(false);
        this.notesGroupPanel.PerformLayout();
        ((ISupportInitialize)this.createDateTZEditor).EndInit();
        ((ISupportInitialize)this.noteBoxAppointment).EndInit();
        ((ISupportInitialize)this.noteBox).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    ///     Статический конструктор.
    /// </summary>
    static EntryEditorForm()
    {
        // Runs once before the type is first used, so every dialog instance shares one
        // single-selection dialog that requires an existing file.
        loadFileDlg = new OpenFileDialog
        {
            Filter = string.Empty,
            Multiselect = false,
            CheckFileExists = true,
            DefaultExt = string.Empty,
            ValidateNames = true,
            RestoreDirectory = true,
            Title = string.Empty
        };
    }
}
