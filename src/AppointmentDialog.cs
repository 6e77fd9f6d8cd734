/*
 * Builds a dialog for creating a diary entry from a group, title, type, start date and time zone,
 * plus check boxes and an image button whose events are wired in InitializeComponent. The chosen
 * picture is held in selectedImage until SaveEntry attaches it to the new entry. ValidateInput
 * rejects an empty group or title. SaveEntry resolves the group to an id, inserts the entry and
 * records its id.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using Image = System.Drawing.Image;
using Label = System.Windows.Forms.Label;

internal partial class AppointmentDialog : TooltipHostForm
{
	internal DateTime StartDateTime
	{
		get
		{
			// The editor's date is read in the zone picked in timeZoneEditor, not the local zone.
			return DateTimeHelper.ReadTimeZoneDate(this.timeZoneEditor, this.dateEditor.DateTime);
		}
	}
	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && this.components != null)
			{
				((IDisposable)this.components).Dispose();
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}
	private void ChooseImage()
	{
		Bitmap image = DateTimeHelper.LoadIconBitmap(this);
		// A null bitmap leaves both the stored image and the button picture unchanged.
		if (image != null)
		{
			this.selectedImage = image;
			this.imageButton.Image = image;
		}
	}
	private void ClearImage()
	{
		this.selectedImage = null;
		// Restores the default button picture; a later save then stores a null thumbnail.
		this.imageButton.Image = ImageResources2.Image50;
	}
	private void InitializeComponent()
	{
		this.leftHeaderLabel = new Label();
		this.groupEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.imageButton = new DevComponents.DotNetBar.ButtonX();
		this.titleEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
		this.groupLabel = new Label();
		this.titleLabel = new Label();
		this.dateEditor = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
		this.typeCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
		this.typeLabel = new Label();
		this.dateLabel = new Label();
		this.hiddenInfoLabel = new Label();
		this.rightHeaderLabel = new Label();
		this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
		this.okButton = new Button();
		this.checkEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.checkEditor2 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.checkEditor3 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.checkEditor4 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.checkEditor5 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.checkEditor6 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.checkEditor7 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.checkEditor8 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.checkEditor9 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.checkEditor10 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.checkEditor11 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
		this.secondTimeZoneEditor = new Infragistics.Win.UltraWinEditors.UltraTimeZoneEditor();
		this.logoPictureBox = new PictureBox();
		this.agreeCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.okLabel = new Label();
		this.linkLabel = new DevComponents.DotNetBar.LabelX();
		this.timeZoneEditor = new Infragistics.Win.UltraWinEditors.UltraTimeZoneEditor();
		this.timeZoneLabel = new Label();
		this.secondTimeZoneLabel = new Label();
		this.noteLabel = new Label();
		this.iconLabel = new Label();
		((ISupportInitialize)this.groupEditor).BeginInit();
		((ISupportInitialize)this.titleEditor).BeginInit();
		((ISupportInitialize)this.dateEditor).BeginInit();
		((ISupportInitialize)this.typeCombo).BeginInit();
		((ISupportInitialize)this.secondTimeZoneEditor).BeginInit();
		((ISupportInitialize)this.logoPictureBox).BeginInit();
		((ISupportInitialize)this.timeZoneEditor).BeginInit();
		base.SuspendLayout();
		this.leftHeaderLabel.BackColor = Color.Transparent;
		this.leftHeaderLabel.Font = new Font(Strings.Lookup("jqx`{p_tfl"), 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.leftHeaderLabel.ForeColor = Color.FromArgb(17, 111, 160);
		this.leftHeaderLabel.Location = new Point(37, 312);
		this.leftHeaderLabel.Name = Strings.Lookup("fz~dq{sBmcwyv~uq0w{vyrrIlc`j{az");
		this.leftHeaderLabel.Size = new Size(291, 21);
		this.leftHeaderLabel.TabIndex = 19;
		this.leftHeaderLabel.Text = Strings.Lookup("OcbyxbksXiwnnLcp`lXllw{kb");
		this.groupEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		this.groupEditor.Location = new Point(86, 393);
		this.groupEditor.Name = Strings.Lookup("_sg2^yr}_}`sIer}4g{xkzp");
		this.groupEditor.Size = new Size(167, 21);
		this.groupEditor.TabIndex = 2;
		this.imageButton.AccessibleRole = AccessibleRole.PushButton;
		this.imageButton.BackgroundImageLayout = ImageLayout.None;
		this.imageButton.Image = ImageResources2.Image50;
		this.imageButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
		this.imageButton.Location = new Point(259, 316);
		this.imageButton.Name = Strings.Lookup("Ahp{ozrc_1wi{l");
		this.imageButton.Size = new Size(89, 102);
		this.imageButton.TabIndex = 5;
		this.imageButton.Text = Strings.Lookup("");
		this.imageButton.Click += delegate(object sender, EventArgs e)
		{
			this.ChooseImage();
		};
		this.titleEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		this.titleEditor.Location = new Point(86, 338);
		this.titleEditor.Name = Strings.Lookup("_sg2C|ys_byqJ|{k9");
		this.titleEditor.Size = new Size(167, 21);
		this.titleEditor.TabIndex = 0;
		this.groupLabel.AutoSize = true;
		this.groupLabel.BackColor = Color.Transparent;
		this.groupLabel.Location = new Point(38, 396);
		this.groupLabel.Name = Strings.Lookup("Xec_qyq2^yr}_}`sXgh,");
		this.groupLabel.Size = new Size(39, 13);
		this.groupLabel.TabIndex = 10;
		this.groupLabel.Text = Strings.Lookup(" 0cy~/_sg=");
		this.titleLabel.AutoSize = true;
		this.titleLabel.BackColor = Color.Transparent;
		this.titleLabel.Location = new Point(38, 341);
		this.titleLabel.Name = Strings.Lookup("Xec_qyq9C~yJqT}.");
		this.titleLabel.Size = new Size(38, 13);
		this.titleLabel.TabIndex = 0;
		this.titleLabel.Text = Strings.Lookup("/{|}`(_sg=");
		this.dateEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		this.dateEditor.Location = new Point(136, 423);
		this.dateEditor.Name = "BD";
		this.dateEditor.Size = new Size(212, 21);
		this.dateEditor.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
		this.dateEditor.TabIndex = 3;
		this.typeCombo.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		this.typeCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
		Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AppointmentDialog));
		appearance.Image = componentResourceManager.GetObject(Strings.Lookup("cvN%"));
		Infragistics.Win.ValueListItem value = new Infragistics.Win.ValueListItem();
		value.Appearance = appearance;
		value.DataValue = 1;
		value.DisplayText = Strings.Lookup("im");
		Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
		appearance2.Image = componentResourceManager.GetObject(Strings.Lookup("cvTa"));
		Infragistics.Win.ValueListItem value2 = new Infragistics.Win.ValueListItem();
		value2.Appearance = appearance2;
		value2.DataValue = 2;
		value2.DisplayText = Strings.Lookup("~hm");
		this.typeCombo.Items.AddRange(new Infragistics.Win.ValueListItem[]
		{
			value,
			value2
		});
		this.typeCombo.Location = new Point(86, 366);
		this.typeCombo.Name = Strings.Lookup("_sg2@xt_w:`~`y_uV{s`");
		this.typeCombo.Size = new Size(167, 21);
		this.typeCombo.TabIndex = 1;
		this.typeLabel.AutoSize = true;
		this.typeLabel.BackColor = Color.Transparent;
		this.typeLabel.Location = new Point(38, 369);
		this.typeLabel.Name = Strings.Lookup("Xec_qyq^{x}z{=wy~q");
		this.typeLabel.Size = new Size(45, 13);
		this.typeLabel.TabIndex = 2;
		this.typeLabel.Text = Strings.Lookup("Eqa~w-@xt");
		this.dateLabel.AutoSize = true;
		this.dateLabel.BackColor = Color.Transparent;
		this.dateLabel.Location = new Point(38, 427);
		this.dateLabel.Name = Strings.Lookup("Xec_qyqHq`r|GbwF~ymy~82D");
		this.dateLabel.Size = new Size(86, 13);
		this.dateLabel.TabIndex = 3;
		this.dateLabel.Text = Strings.Lookup("Fei2:nna><vq26AxrF~ymy~8");
		this.hiddenInfoLabel.AutoSize = true;
		this.hiddenInfoLabel.BackColor = Color.Transparent;
		this.hiddenInfoLabel.Location = new Point(401, 460);
		this.hiddenInfoLabel.Name = Strings.Lookup("Sqgs_qyq0T~{x_uK{v~_|ok~5");
		this.hiddenInfoLabel.Size = new Size(204, 13);
		this.hiddenInfoLabel.TabIndex = 13;
		this.hiddenInfoLabel.Text = Strings.Lookup(" 0cy~/_sg=");
		this.hiddenInfoLabel.Visible = false;
		this.rightHeaderLabel.BackColor = Color.Transparent;
		this.rightHeaderLabel.Font = new Font(Strings.Lookup("jqx`{p_tfl"), 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.rightHeaderLabel.ForeColor = Color.FromArgb(17, 111, 160);
		this.rightHeaderLabel.Location = new Point(401, 312);
		this.rightHeaderLabel.Name = Strings.Lookup("tg+zk}gvwj}dgFny9");
		this.rightHeaderLabel.Size = new Size(291, 21);
		this.rightHeaderLabel.TabIndex = 19;
		this.rightHeaderLabel.Text = Strings.Lookup("Qa{@wmz_0tdz/tbs");
		this.superTooltip.LicenseKey = Strings.Lookup("nga`f7L1L2mtkG=68FOV\\XY]J=:c0K");
		this.okButton.BackColor = Color.Transparent;
		this.okButton.Cursor = Cursors.Hand;
		this.okButton.FlatAppearance.BorderSize = 0;
		this.okButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
		this.okButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
		this.okButton.FlatStyle = FlatStyle.Flat;
		this.okButton.ForeColor = Color.Transparent;
		this.okButton.Image = ImageResources2.Image36;
		this.okButton.Location = new Point(673, 493);
		this.okButton.Name = Strings.Lookup("^wjljbxluw");
		this.okButton.Size = new Size(52, 52);
		this.superTooltip.SetSuperTooltip(this.okButton, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup(""), "", Strings.Lookup("osthtisSzjupSdl|PhrpsntIclzjb"), null, null, DevComponents.DotNetBar.eTooltipColor.Yellow, true, false, new Size(0, 0)));
		this.okButton.TabIndex = 14;
		this.okButton.TabStop = false;
		this.okButton.TextImageRelation = TextImageRelation.TextBeforeImage;
		this.okButton.UseVisualStyleBackColor = false;
		this.okButton.Click += delegate(object c, EventArgs e)
		{
			this.Accept();
		};
		this.okButton.MouseEnter += delegate(object sender, EventArgs e)
		{
			this.okButton.Image = ImageResources2.Image37;
		};
		this.okButton.MouseLeave += delegate(object B, EventArgs c)
		{
			this.okButton.Image = ImageResources2.Image36;
		};
		this.checkEditor1.BackColor = Color.Transparent;
		this.checkEditor1.BackColorInternal = Color.Transparent;
		this.checkEditor1.Location = new Point(405, 374);
		this.checkEditor1.Name = Strings.Lookup("_}ok~+Sqgs_qyq0D~{x_uK{v~_|ok~5");
		this.checkEditor1.Size = new Size(165, 16);
		this.superTooltip.SetSuperTooltip(this.checkEditor1, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Bc9"), "", Strings.Lookup("c|qPrs}uBs_Wc1WbDs{}PrpsntIclzjbh"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.checkEditor1.TabIndex = 6;
		this.checkEditor1.Text = Strings.Lookup(".su{E{x@wu~wkgK{v~V|t_s~}~}whJq}Tov_{~/");
		this.checkEditor2.BackColor = Color.Transparent;
		this.checkEditor2.BackColorInternal = Color.Transparent;
		this.checkEditor2.Checked = true;
		this.checkEditor2.CheckState = CheckState.Checked;
		this.checkEditor2.Location = new Point(558, 412);
		this.checkEditor2.Name = Strings.Lookup("_}ok~+U{_He~:`~}whY_pls9");
		this.checkEditor2.Size = new Size(150, 16);
		this.superTooltip.SetSuperTooltip(this.checkEditor2, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Bc9"), "", Strings.Lookup("c|qPrs}uBs_Wc1WbDs{}PrpsntIclzjbh"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.checkEditor2.TabIndex = 12;
		this.checkEditor2.Text = Strings.Lookup(".sb~1uyJbk}{|s~<");
		this.checkEditor3.BackColor = Color.Transparent;
		this.checkEditor3.BackColorInternal = Color.Transparent;
		this.checkEditor3.Checked = true;
		this.checkEditor3.CheckState = CheckState.Checked;
		this.checkEditor3.Location = new Point(558, 393);
		this.checkEditor3.Name = Strings.Lookup("_}ok~+Vyt{4jrwkYxzt5");
		this.checkEditor3.Size = new Size(153, 16);
		this.superTooltip.SetSuperTooltip(this.checkEditor3, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Bc9"), "", Strings.Lookup("c|qPrs}uBs_Wc1WbDs{}PrpsntIclzjbh"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.checkEditor3.TabIndex = 11;
		this.checkEditor3.Text = Strings.Lookup(".sr~miJir|qjS}ptxs~<");
		this.checkEditor4.BackColor = Color.Transparent;
		this.checkEditor4.BackColorInternal = Color.Transparent;
		this.checkEditor4.Checked = true;
		this.checkEditor4.CheckState = CheckState.Checked;
		this.checkEditor4.Location = new Point(444, 222);
		this.checkEditor4.Name = Strings.Lookup("EcGdrc}KptrwKg|pZshvgDocqsxkb+;,clj31+");
		this.checkEditor4.Size = new Size(140, 17);
		this.superTooltip.SetSuperTooltip(this.checkEditor4, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Bc9"), "", componentResourceManager.GetString(Strings.Lookup("Eq6")), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.checkEditor4.TabIndex = 25;
		this.checkEditor4.Text = Strings.Lookup(".ryqs>{xDcsUaXght{H_R|w~4");
		this.checkEditor4.Visible = false;
		this.checkEditor5.BackColor = Color.Transparent;
		this.checkEditor5.BackColorInternal = Color.Transparent;
		this.checkEditor5.Location = new Point(405, 431);
		this.checkEditor5.Name = Strings.Lookup("EcGdrc}KptrwK~{x_uK{v~_|ok~5");
		this.checkEditor5.Size = new Size(140, 16);
		this.superTooltip.SetSuperTooltip(this.checkEditor5, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Bc9"), "", Strings.Lookup("c|qPrs}uBs_Wc1WbDs{}PrpsntIclzjbh"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.checkEditor5.TabIndex = 9;
		this.checkEditor5.Text = Strings.Lookup(".st~}vs`C}}4jrwkJ{v~");
		this.checkEditor6.BackColor = Color.Transparent;
		this.checkEditor6.BackColorInternal = Color.Transparent;
		this.checkEditor6.Checked = true;
		this.checkEditor6.CheckState = CheckState.Checked;
		this.checkEditor6.Location = new Point(405, 412);
		this.checkEditor6.Name = Strings.Lookup("EcGdrc}KvsxyuHgw}I~ymy~Fny_}|0y_wsByo|xmq");
		this.checkEditor6.Size = new Size(350, 16);
		this.superTooltip.SetSuperTooltip(this.checkEditor6, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Bc9"), "", componentResourceManager.GetString(Strings.Lookup("Eq6")), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.checkEditor6.TabIndex = 8;
		this.checkEditor6.Text = Strings.Lookup(".su{E{x@wu~wkS~8dlqitpZshvgDocqsxkb/oumw95");
		this.checkEditor7.BackColor = Color.Transparent;
		this.checkEditor7.BackColorInternal = Color.Transparent;
		this.checkEditor7.Location = new Point(444, 200);
		this.checkEditor7.Name = Strings.Lookup("EcGdrc}KtqptIkHqT}{uqxZshvgDocqsxkb+;,Eq6");
		this.checkEditor7.Size = new Size(350, 16);
		this.superTooltip.SetSuperTooltip(this.checkEditor7, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Bc9"), "", componentResourceManager.GetString(Strings.Lookup("Eq6")), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.checkEditor7.TabIndex = 21;
		this.checkEditor7.Text = Strings.Lookup(".so{s~GvzzxxwqAiu4;/_sK9<");
		this.checkEditor7.Visible = false;
		this.checkEditor8.BackColor = Color.Transparent;
		this.checkEditor8.BackColorInternal = Color.Transparent;
		this.checkEditor8.Checked = true;
		this.checkEditor8.CheckState = CheckState.Checked;
		this.checkEditor8.Location = new Point(444, 245);
		this.checkEditor8.Name = Strings.Lookup("EcGdrc}KtqtstI{ntxxGbwF~zp~}Hls~Sbi:<v:ygi");
		this.checkEditor8.Size = new Size(227, 16);
		this.superTooltip.SetSuperTooltip(this.checkEditor8, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Bc9"), "", Strings.Lookup("c|qPrs}uBs_Wc1WbDs{}PrpsntIclzjbh"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.checkEditor8.TabIndex = 20;
		this.checkEditor8.Text = Strings.Lookup(".sr~miH|{x|m|}@slz:9XvyH}yFwl");
		this.checkEditor8.Visible = false;
		this.checkEditor9.BackColor = Color.Transparent;
		this.checkEditor9.BackColorInternal = Color.Transparent;
		this.checkEditor9.Location = new Point(405, 393);
		this.checkEditor9.Name = Strings.Lookup("_}ok~+Yy~|z3}`}Ils~V`|/");
		this.checkEditor9.Size = new Size(160, 16);
		this.superTooltip.SetSuperTooltip(this.checkEditor9, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Bc9"), "", Strings.Lookup("c|qPrs}uBs_Wc1WbDs{}PrpsntIclzjbh"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.checkEditor9.TabIndex = 7;
		this.checkEditor9.Text = Strings.Lookup(".sb~1uyHs~tqIlc`j{az/");
		this.checkEditor10.BackColor = Color.Transparent;
		this.checkEditor10.BackColorInternal = Color.Transparent;
		this.checkEditor10.Checked = true;
		this.checkEditor10.CheckState = CheckState.Checked;
		this.checkEditor10.Location = new Point(478, 262);
		this.checkEditor10.Name = Strings.Lookup("EcGdrc}KtqntI}x_qU{_Whr>v97Zshvgced<");
		this.checkEditor10.Size = new Size(150, 16);
		this.superTooltip.SetSuperTooltip(this.checkEditor10, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Bc9"), "", Strings.Lookup("c|qPrs}uBs_Wc1WbDs{}PrpsntIclzjbh"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.checkEditor10.TabIndex = 55;
		this.checkEditor10.Text = Strings.Lookup(".su{E{x@xdz7ldxsZ{_9?");
		this.checkEditor10.Visible = false;
		this.checkEditor11.BackColor = Color.Transparent;
		this.checkEditor11.BackColorInternal = Color.Transparent;
		this.checkEditor11.Checked = true;
		this.checkEditor11.CheckState = CheckState.Checked;
		this.checkEditor11.Location = new Point(558, 374);
		this.checkEditor11.Name = Strings.Lookup("_}ok~+0v`q1ok}Os|<");
		this.checkEditor11.Size = new Size(170, 16);
		this.superTooltip.SetSuperTooltip(this.checkEditor11, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Bc9"), "", Strings.Lookup("c|qPrs}uBs_Wc1WbDs{}PrpsntIclzjbh"), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.checkEditor11.TabIndex = 10;
		this.checkEditor11.Text = Strings.Lookup(".sr|{hqdk}{sI{_Qq88<");
		this.secondTimeZoneEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		this.secondTimeZoneEditor.Location = new Point(499, 338);
		this.secondTimeZoneEditor.Name = Strings.Lookup("TP");
		this.secondTimeZoneEditor.Size = new Size(212, 21);
		this.superTooltip.SetSuperTooltip(this.secondTimeZoneEditor, new DevComponents.DotNetBar.SuperTooltipInfo(Strings.Lookup("Rt|4tq5t4"), "", componentResourceManager.GetString(Strings.Lookup("Pt|")), null, null, DevComponents.DotNetBar.eTooltipColor.Lime));
		this.secondTimeZoneEditor.TabIndex = 5;
		this.logoPictureBox.BackColor = Color.Transparent;
		this.logoPictureBox.Image = ImageResources2.Image29;
		this.logoPictureBox.Location = new Point(286, 22);
		this.logoPictureBox.Name = Strings.Lookup("ejosdg{3jocLlt");
		this.logoPictureBox.Size = new Size(178, 54);
		this.logoPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
		this.logoPictureBox.TabIndex = 45;
		this.logoPictureBox.TabStop = false;
		this.agreeCheckBox.BackColor = Color.Transparent;
		this.agreeCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.agreeCheckBox.Checked = true;
		this.agreeCheckBox.CheckState = CheckState.Checked;
		this.agreeCheckBox.CheckValue = "Y";
		this.agreeCheckBox.FocusCuesEnabled = false;
		this.agreeCheckBox.Location = new Point(12, 258);
		this.agreeCheckBox.Name = Strings.Lookup("Ao{mFEgcGlwf0ZmbWtr");
		this.agreeCheckBox.Size = new Size(148, 25);
		this.agreeCheckBox.TabIndex = 13;
		this.agreeCheckBox.TextColor = Color.Black;
		this.agreeCheckBox.Visible = false;
		this.okLabel.BackColor = Color.Transparent;
		this.okLabel.Font = new Font(Strings.Lookup("jqx`{p_tfl"), 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.okLabel.ForeColor = Color.FromArgb(17, 111, 160);
		this.okLabel.Location = new Point(615, 513);
		this.okLabel.Name = Strings.Lookup("Oqfii_xz|^rqlw");
		this.okLabel.Size = new Size(110, 21);
		this.okLabel.TabIndex = 49;
		this.okLabel.Text = Strings.Lookup("NstBLTT");
		this.linkLabel.BackColor = Color.Transparent;
		this.linkLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.linkLabel.Location = new Point(45, 262);
		this.linkLabel.Name = Strings.Lookup("Toj}Ly|z{@ntpEzkm");
		this.linkLabel.Size = new Size(287, 21);
		this.linkLabel.TabIndex = 50;
		this.linkLabel.Text = Strings.Lookup("NstS{|z{A{tf.QnhybvpQtw{|rBsgkv");
		this.linkLabel.Visible = false;
		this.linkLabel.MarkupLinkClick += delegate(object c, DevComponents.DotNetBar.MarkupLinkClickEventArgs e)
		{
			BrandingText.Open(HttpStatus.HelpPage, "", "", null, "", null, AccessMask.All);
		};
		this.linkLabel.Click += delegate(object c, EventArgs e)
		{
			this.agreeCheckBox.Checked = !this.agreeCheckBox.Checked;
		};
		this.timeZoneEditor.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
		this.timeZoneEditor.Location = new Point(136, 452);
		this.timeZoneEditor.Name = "TZ";
		this.timeZoneEditor.Size = new Size(212, 21);
		this.timeZoneEditor.TabIndex = 4;
		this.timeZoneLabel.AutoSize = true;
		this.timeZoneLabel.BackColor = Color.Transparent;
		this.timeZoneLabel.Location = new Point(38, 455);
		this.timeZoneLabel.Name = Strings.Lookup("TxcYrv[pksUvqyp2");
		this.timeZoneLabel.Size = new Size(85, 13);
		this.timeZoneLabel.TabIndex = 58;
		this.timeZoneLabel.Text = Strings.Lookup("<td.g||9ks");
		this.secondTimeZoneLabel.AutoSize = true;
		this.secondTimeZoneLabel.BackColor = Color.Transparent;
		this.secondTimeZoneLabel.Location = new Point(399, 343);
		this.secondTimeZoneLabel.Name = Strings.Lookup("Vu{}scqB}_wmv/tare");
		this.secondTimeZoneLabel.Size = new Size(86, 13);
		this.secondTimeZoneLabel.TabIndex = 60;
		this.secondTimeZoneLabel.Text = Strings.Lookup("Yqwk~|`}{HoqyE}}tkjn9");
		this.noteLabel.BackColor = Color.Transparent;
		this.noteLabel.Location = new Point(70, 507);
		this.noteLabel.Name = Strings.Lookup("_{oaffO}myy_{eUze9");
		this.noteLabel.Size = new Size(370, 34);
		this.noteLabel.TabIndex = 61;
		this.noteLabel.Text = Strings.Lookup("xruggr{vgwg{pvr}|w}Ztoopvzlxoonyzx}tlxv9");
		this.noteLabel.TextAlign = ContentAlignment.MiddleLeft;
		this.iconLabel.BackColor = Color.Transparent;
		this.iconLabel.Location = new Point(28, 503);
		this.iconLabel.Name = Strings.Lookup("Qgxzs]~swtq~wqP~vmy26");
		this.iconLabel.Size = new Size(36, 36);
		this.iconLabel.TabIndex = 62;
		base.AutoScaleDimensions = new SizeF(7f, 15f);
		base.AutoScaleMode = AutoScaleMode.Font;
		this.BackgroundImage = (Image)componentResourceManager.GetObject(Strings.Lookup("3xsou\u007fr`a3fkvdoOgpa{"));
		this.BackgroundImageLayout = ImageLayout.None;
		base.ClientSize = new Size(750, 560);
		base.ControlBox = false;
		base.Controls.Add(this.iconLabel);
		base.Controls.Add(this.noteLabel);
		base.Controls.Add(this.secondTimeZoneLabel);
		base.Controls.Add(this.secondTimeZoneEditor);
		base.Controls.Add(this.checkEditor3);
		base.Controls.Add(this.linkLabel);
		base.Controls.Add(this.timeZoneLabel);
		base.Controls.Add(this.imageButton);
		base.Controls.Add(this.timeZoneEditor);
		base.Controls.Add(this.checkEditor11);
		base.Controls.Add(this.checkEditor10);
		base.Controls.Add(this.checkEditor9);
		base.Controls.Add(this.checkEditor1);
		base.Controls.Add(this.checkEditor2);
		base.Controls.Add(this.agreeCheckBox);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.checkEditor4);
		base.Controls.Add(this.leftHeaderLabel);
		base.Controls.Add(this.checkEditor5);
		base.Controls.Add(this.groupEditor);
		base.Controls.Add(this.hiddenInfoLabel);
		base.Controls.Add(this.checkEditor6);
		base.Controls.Add(this.checkEditor7);
		base.Controls.Add(this.logoPictureBox);
		base.Controls.Add(this.checkEditor8);
		base.Controls.Add(this.rightHeaderLabel);
		base.Controls.Add(this.titleEditor);
		base.Controls.Add(this.groupLabel);
		base.Controls.Add(this.dateLabel);
		base.Controls.Add(this.titleLabel);
		base.Controls.Add(this.typeLabel);
		base.Controls.Add(this.dateEditor);
		base.Controls.Add(this.typeCombo);
		base.Controls.Add(this.okLabel);
		base.Name = Strings.Lookup("klmiykWnsg~{ehe}k");
		base.ShowInTaskbar = true;
		base.StartPosition = FormStartPosition.CenterScreen;
		this.Text = Strings.Lookup("snqphe[~sft");
		((ISupportInitialize)this.groupEditor).EndInit();
		((ISupportInitialize)this.titleEditor).EndInit();
		((ISupportInitialize)this.dateEditor).EndInit();
		((ISupportInitialize)this.typeCombo).EndInit();
		((ISupportInitialize)this.secondTimeZoneEditor).EndInit();
		((ISupportInitialize)this.logoPictureBox).EndInit();
		((ISupportInitialize)this.timeZoneEditor).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
	private void imageButton_Click(object sender, EventArgs e)
	{
		this.ChooseImage();
	}
	private void clearImageButton_Click(object c, EventArgs e)
	{
		this.ClearImage();
	}
	private bool ValidateInput()
	{
		// Whitespace-only text passes this check.
		if (string.IsNullOrEmpty(this.groupEditor.Text) || string.IsNullOrEmpty(this.titleEditor.Text))
		{
			MessageBox.Show(this, new MessageOptions(Strings.Lookup("IlhkVxJlxloop~G}wkd~8hvz70f~s8"), Strings.Lookup("IlhkPgvvPwtf~guO~{vtzsQhuyb,50^ioKfqfs6"), MessageIcon.Warning, MessageButtons.OK, null), default(DialogButtonInfo), MessageFlags.None);
			return false;
		}
		return true;
	}
	private void SaveEntry()
	{
		int num = EntryCollection.ResolveId(this.groupEditor.Text);
		// Type is SelectedIndex + 1, matching the item values 1 and 2; with no selection the index
		// is -1, giving 0.
		DiaryEntry entry = new DiaryEntry(this.StartDateTime, (AppointmentType)(this.typeCombo.SelectedIndex + 1), this.titleEditor.Text, "", 0, num, true);
		DiaryEntry.Entries.Insert(entry);
		entry.Thumbnail = this.selectedImage;
		// The new entry's Id2 is stored as the last entry id.
		AppSettings2.AppSettings.LastEntryId = entry.Id2;
	}
	private void okButton_Click(object c, EventArgs e)
	{
		this.Accept();
	}
	private void okButton_MouseEnter(object sender, EventArgs e)
	{
		this.okButton.Image = ImageResources2.Image37;
	}
	private void okButton_MouseLeave(object sender, EventArgs e)
	{
		this.okButton.Image = ImageResources2.Image36;
	}
	private void linkLabel_Click(object c, EventArgs e)
	{
		// Clicking the label toggles the agree box, which starts hidden.
		this.agreeCheckBox.Checked = !this.agreeCheckBox.Checked;
	}
	private void linkLabel_MarkupLinkClick(object c, DevComponents.DotNetBar.MarkupLinkClickEventArgs e)
	{
		BrandingText.Open(HttpStatus.HelpPage, "", "", null, "", null, AccessMask.All);
	}
}
