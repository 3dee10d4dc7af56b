/*
 * A Windows Forms dialog that edits the preferential tax policy for one goods record, which the
 * caller passes in as a model. On load it fills both combo boxes from in-memory tables and then
 * copies the model into the controls. Saving writes the chosen policy, dates and status back into
 * the model, builds a table row from it and passes that row to the goods business layer. The
 * dialog returns OK only after a successful save, or No when the user confirms closing without
 * saving.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ElsaVik;
using ZalleTorModel;

namespace ZalleTor;

public class FrmGoodsRatePolicyDetail : Form
{
    private System.ComponentModel.IContainer components;

    private Button BtnClear;

    private Button BtnSave;

    private ComboBox CbxYhRate;

    private TextBox TxtRate;

    private Label LabRate;

    private Label label2;

    private TextBox TxtManufacturer;

    private Label LabSpflbm;

    private TextBox TxtUnit;

    private Label LabUnit;

    private TextBox TxtGoodsSpec;

    private Label LabGoodsSpec;

    private TextBox TxtGoodsName;

    private Label label1;

    private TextBox TxtGoodsCode;

    private Label LabGoodsCode;

    private Label label3;

    private DateTimePicker txtStartDate;

    private DateTimePicker TxtEndDate;

    private Label LabEndDate;

    private TextBox TxtYhRate;

    private Label label4;

    private ComboBox CbxStatus;

    private Label LabStatus;

    /// <summary>
    /// SaveGoodsRatePolicy writes into this object before running its checks, so the caller's model
    /// changes even when the save is blocked or fails.
    /// </summary>
    private ModelGoodsRatePolicy DataModel { get; set; }

    public FrmGoodsRatePolicyDetail(ModelGoodsRatePolicy dataModel)
    {
        InitializeComponent();
        DataModel = dataModel;
    }

    private void FrmGoodsRatePolicyDetail_Load(object sender, EventArgs e)
    {
        // Both data sources must be set before LoadFrmData, because that method selects items by
        // value and by text, and those items must already exist.
        AddStatusCbxItem();
        AddRateCbxItem();
        LoadFrmData();
    }

    private void LoadFrmData()
    {
        TxtGoodsCode.Text = DataModel.GoodsCode;
        TxtGoodsName.Text = DataModel.GoodsName;
        TxtGoodsSpec.Text = DataModel.GoodsSpec;
        TxtUnit.Text = DataModel.Unit;
        TxtManufacturer.Text = DataModel.Manufacturer;
        txtStartDate.Text = DataModel.StartDate;
        TxtEndDate.Text = DataModel.EndDate;
        TxtRate.Text = DataModel.Rate.ToString();
        TxtYhRate.Text = DataModel.YhRate.ToString();
        // The policy combo is matched by display name only when the model already has one;
        // otherwise it keeps the 0 selection set by AddRateCbxItem.
        if (!string.IsNullOrWhiteSpace(DataModel.PolicyName))
        {
            TxtYhRate.Text = DataModel.YhRate.ToString();
            CbxYhRate.Text = DataModel.PolicyName;
        }

        CbxStatus.SelectedValue = DataModel.Status;
    }

    private void AddRateCbxItem()
    {
        var dt = new DataTable();
        dt.Columns.Add("Id", typeof(decimal));
        dt.Columns.Add("Name", typeof(string));
        // The Name text becomes the saved PolicyName and decides PolicyType through substring
        // checks; the decimal Id becomes YhRate.
        dt.Rows.Add(0, "免税");
        dt.Rows.Add(0.03, "按3%简易征收");
        dt.Rows.Add(0.05, "按5%简易征收");
        CbxYhRate.DataSource = dt;
        CbxYhRate.DisplayMember = "Name";
        CbxYhRate.ValueMember = "Id";
        CbxYhRate.SelectedValue = 0;
    }

    private void AddStatusCbxItem()
    {
        var dt = new DataTable();
        dt.Columns.Add("Id", typeof(int));
        dt.Columns.Add("Name", typeof(string));
        // Ids 1 and 2 are what the save stores as Status.
        dt.Rows.Add(1, "否");
        dt.Rows.Add(2, "是");
        CbxStatus.DataSource = dt;
        CbxStatus.DisplayMember = "Name";
        CbxStatus.ValueMember = "Id";
    }

    public void SaveGoodsRatePolicy()
    {
        DataModel.PolicyName = CbxYhRate.Text;
        // SelectedValue is the Id of the chosen row, so picking the 3% row gives 0.03.
        DataModel.YhRate = decimal.Parse(CbxYhRate.SelectedValue.ToString());
        DataModel.StartDate = txtStartDate.Text;
        DataModel.EndDate = TxtEndDate.Text;
        DataModel.Lastmodifytime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        DataModel.Status = int.Parse(CbxStatus.SelectedValue.ToString());

        // This check runs after the model fields have already been overwritten.
        if (string.IsNullOrWhiteSpace(DataModel.PolicyName))
        {
            MessageBox.Show("请选择优惠政策", "拦截");
            return;
        }

        // A name such as the 5% row contains the simple-levy text, so it gets that type. A name
        // matching neither string leaves PolicyType as it was.
        if (DataModel.PolicyName.Contains("简易征收"))
            DataModel.PolicyType = "简易征收";
        else if (DataModel.PolicyName.Contains("免税")) DataModel.PolicyType = "免税";

        // AddTime is carried over unchanged from the model; only Lastmodifytime is refreshed.
        var model = new TableGoodsRatePolicy
        {
            EntId = DataModel.EntId,
            GoodsId = DataModel.GoodsId,
            StartDate = DataModel.StartDate,
            EndDate = DataModel.EndDate,
            Status = DataModel.Status,
            Rate = DataModel.Rate,
            YhRate = DataModel.YhRate,
            AddTime = DataModel.AddTime,
            Lastmodifytime = DataModel.Lastmodifytime,
            PolicyName = DataModel.PolicyName,
            PolicyType = DataModel.PolicyType
        };


        var responseResultData = new BllGoods().SaveGoodsRatePolicyBll(model);
        // On failure the form stays open with the edited values, so the user can retry.
        if (!responseResultData.Success)
        {
            MessageBox.Show(responseResultData.Message, "错误");
            return;
        }

        DialogResult = DialogResult.OK;
        Close();
    }

    private void BtnSave_Click(object sender, EventArgs e)
    {
        SaveGoodsRatePolicy();
    }


    private void BtnClear_Click(object sender, EventArgs e)
    {
        // Choosing Cancel leaves the form open and the edits in place.
        if (DialogResult.OK ==
            MessageBox.Show("当前数据未保存，是否关闭当前页面 ", "提示", MessageBoxButtons.OKCancel))
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }

    private void CbxYhRate_SelectedValueChanged(object sender, EventArgs e)
    {
        var selectText = CbxYhRate.SelectedValue.ToString();
        DataModel.YhRate = decimal.Parse(CbxYhRate.SelectedValue.ToString());
    }

    private void CbxYhRate_SelectionChangeCommitted(object sender, EventArgs e)
    {
        // SelectionChangeCommitted fires only on user picks, not on programmatic selection, so
        // TxtYhRate keeps the loaded value until the user chooses.
        var selectText = CbxYhRate.SelectedValue.ToString();
        TxtYhRate.Text = CbxYhRate.SelectedValue.ToString();
    }

    private void FrmGoodsRatePolicyDetail_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGoodsRatePolicyDetail));
        BtnClear = new Button();
        BtnSave = new Button();
        CbxYhRate = new ComboBox();
        TxtRate = new TextBox();
        LabRate = new Label();
        label2 = new Label();
        TxtManufacturer = new TextBox();
        LabSpflbm = new Label();
        TxtUnit = new TextBox();
        LabUnit = new Label();
        TxtGoodsSpec = new TextBox();
        LabGoodsSpec = new Label();
        TxtGoodsName = new TextBox();
        label1 = new Label();
        TxtGoodsCode = new TextBox();
        LabGoodsCode = new Label();
        label3 = new Label();
        txtStartDate = new DateTimePicker();
        TxtEndDate = new DateTimePicker();
        LabEndDate = new Label();
        TxtYhRate = new TextBox();
        label4 = new Label();
        CbxStatus = new ComboBox();
        LabStatus = new Label();
        SuspendLayout();
        BtnClear.Font = new System.Drawing.Font("华文中宋", 10F);
        BtnClear.ForeColor = System.Drawing.Color.Crimson;
        BtnClear.Location = new System.Drawing.Point(620, 455);
        BtnClear.Margin = new Padding(3, 4, 3, 4);
        BtnClear.Name = "BtnClear";
        BtnClear.Size = new System.Drawing.Size(90, 42);
        BtnClear.TabIndex = 50;
        BtnClear.Text = "关闭";
        BtnClear.UseVisualStyleBackColor = true;
        BtnClear.Click += BtnClear_Click;
        BtnSave.Font = new System.Drawing.Font("华文中宋", 10F);
        BtnSave.ForeColor = System.Drawing.Color.Blue;
        BtnSave.Location = new System.Drawing.Point(407, 455);
        BtnSave.Margin = new Padding(3, 4, 3, 4);
        BtnSave.Name = "BtnSave";
        BtnSave.Size = new System.Drawing.Size(90, 42);
        BtnSave.TabIndex = 49;
        BtnSave.Text = "保存";
        BtnSave.UseVisualStyleBackColor = true;
        BtnSave.Click += BtnSave_Click;
        CbxYhRate.FormattingEnabled = true;
        CbxYhRate.Items.AddRange(new object[] { "0", "0.03", "0.09", "0.13" });
        CbxYhRate.Location = new System.Drawing.Point(348, 320);
        CbxYhRate.Margin = new Padding(3, 4, 3, 4);
        CbxYhRate.Name = "CbxYhRate";
        CbxYhRate.Size = new System.Drawing.Size(149, 26);
        CbxYhRate.TabIndex = 42;
        CbxYhRate.SelectionChangeCommitted += CbxYhRate_SelectionChangeCommitted;
        TxtRate.Font = new System.Drawing.Font("华文中宋", 10F);
        TxtRate.Location = new System.Drawing.Point(130, 312);
        TxtRate.Margin = new Padding(3, 4, 3, 4);
        TxtRate.Name = "TxtRate";
        TxtRate.ReadOnly = true;
        TxtRate.Size = new System.Drawing.Size(97, 34);
        TxtRate.TabIndex = 39;
        LabRate.AutoSize = true;
        LabRate.Font = new System.Drawing.Font("华文中宋", 10F);
        LabRate.ForeColor = System.Drawing.Color.Blue;
        LabRate.Location = new System.Drawing.Point(26, 324);
        LabRate.Name = "LabRate";
        LabRate.Size = new System.Drawing.Size(96, 23);
        LabRate.TabIndex = 38;
        LabRate.Text = "商品税率:";
        label2.AutoSize = true;
        label2.Font = new System.Drawing.Font("华文中宋", 10F);
        label2.ForeColor = System.Drawing.Color.Crimson;
        label2.Location = new System.Drawing.Point(245, 325);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(96, 23);
        label2.TabIndex = 37;
        label2.Text = "优惠政策:";
        TxtManufacturer.Font = new System.Drawing.Font("华文中宋", 10F);
        TxtManufacturer.Location = new System.Drawing.Point(125, 179);
        TxtManufacturer.Margin = new Padding(3, 4, 3, 4);
        TxtManufacturer.Name = "TxtManufacturer";
        TxtManufacturer.ReadOnly = true;
        TxtManufacturer.Size = new System.Drawing.Size(599, 34);
        TxtManufacturer.TabIndex = 34;
        LabSpflbm.AutoSize = true;
        LabSpflbm.Font = new System.Drawing.Font("华文中宋", 10F);
        LabSpflbm.ForeColor = System.Drawing.Color.Blue;
        LabSpflbm.Location = new System.Drawing.Point(26, 191);
        LabSpflbm.Name = "LabSpflbm";
        LabSpflbm.Size = new System.Drawing.Size(110, 23);
        LabSpflbm.TabIndex = 33;
        LabSpflbm.Text = "生产厂家：";
        TxtUnit.Font = new System.Drawing.Font("华文中宋", 10F);
        TxtUnit.Location = new System.Drawing.Point(569, 112);
        TxtUnit.Margin = new Padding(3, 4, 3, 4);
        TxtUnit.Name = "TxtUnit";
        TxtUnit.ReadOnly = true;
        TxtUnit.Size = new System.Drawing.Size(155, 34);
        TxtUnit.TabIndex = 32;
        LabUnit.AutoSize = true;
        LabUnit.Font = new System.Drawing.Font("华文中宋", 10F);
        LabUnit.ForeColor = System.Drawing.Color.Blue;
        LabUnit.Location = new System.Drawing.Point(470, 124);
        LabUnit.Name = "LabUnit";
        LabUnit.Size = new System.Drawing.Size(110, 23);
        LabUnit.TabIndex = 31;
        LabUnit.Text = "包装单位：";
        TxtGoodsSpec.Font = new System.Drawing.Font("华文中宋", 10F);
        TxtGoodsSpec.Location = new System.Drawing.Point(125, 112);
        TxtGoodsSpec.Margin = new Padding(3, 4, 3, 4);
        TxtGoodsSpec.Name = "TxtGoodsSpec";
        TxtGoodsSpec.ReadOnly = true;
        TxtGoodsSpec.Size = new System.Drawing.Size(338, 34);
        TxtGoodsSpec.TabIndex = 30;
        LabGoodsSpec.AutoSize = true;
        LabGoodsSpec.Font = new System.Drawing.Font("华文中宋", 10F);
        LabGoodsSpec.ForeColor = System.Drawing.Color.Blue;
        LabGoodsSpec.Location = new System.Drawing.Point(26, 124);
        LabGoodsSpec.Name = "LabGoodsSpec";
        LabGoodsSpec.Size = new System.Drawing.Size(110, 23);
        LabGoodsSpec.TabIndex = 29;
        LabGoodsSpec.Text = "商品规格：";
        TxtGoodsName.Font = new System.Drawing.Font("华文中宋", 10F);
        TxtGoodsName.Location = new System.Drawing.Point(386, 37);
        TxtGoodsName.Margin = new Padding(3, 4, 3, 4);
        TxtGoodsName.Name = "TxtGoodsName";
        TxtGoodsName.ReadOnly = true;
        TxtGoodsName.Size = new System.Drawing.Size(338, 34);
        TxtGoodsName.TabIndex = 28;
        label1.AutoSize = true;
        label1.Font = new System.Drawing.Font("华文中宋", 10F);
        label1.ForeColor = System.Drawing.Color.Blue;
        label1.Location = new System.Drawing.Point(287, 49);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(110, 23);
        label1.TabIndex = 27;
        label1.Text = "商品名称：";
        TxtGoodsCode.Font = new System.Drawing.Font("华文中宋", 10F);
        TxtGoodsCode.Location = new System.Drawing.Point(125, 37);
        TxtGoodsCode.Margin = new Padding(3, 4, 3, 4);
        TxtGoodsCode.Name = "TxtGoodsCode";
        TxtGoodsCode.ReadOnly = true;
        TxtGoodsCode.Size = new System.Drawing.Size(155, 34);
        TxtGoodsCode.TabIndex = 54;
        LabGoodsCode.AutoSize = true;
        LabGoodsCode.Font = new System.Drawing.Font("华文中宋", 10F);
        LabGoodsCode.ForeColor = System.Drawing.Color.Blue;
        LabGoodsCode.Location = new System.Drawing.Point(26, 49);
        LabGoodsCode.Name = "LabGoodsCode";
        LabGoodsCode.Size = new System.Drawing.Size(110, 23);
        LabGoodsCode.TabIndex = 53;
        LabGoodsCode.Text = "商品编号：";
        label3.AutoSize = true;
        label3.Font = new System.Drawing.Font("华文中宋", 10F);
        label3.ForeColor = System.Drawing.Color.Blue;
        label3.Location = new System.Drawing.Point(26, 256);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(110, 23);
        label3.TabIndex = 55;
        label3.Text = "开始日期：";
        txtStartDate.CustomFormat = "yyyy-MM-dd";
        txtStartDate.Font = new System.Drawing.Font("宋体", 10F);
        txtStartDate.Format = DateTimePickerFormat.Short;
        txtStartDate.Location = new System.Drawing.Point(130, 248);
        txtStartDate.Margin = new Padding(3, 4, 3, 4);
        txtStartDate.Name = "txtStartDate";
        txtStartDate.Size = new System.Drawing.Size(149, 30);
        txtStartDate.TabIndex = 56;
        TxtEndDate.CustomFormat = "yyyy-MM-dd";
        TxtEndDate.Font = new System.Drawing.Font("宋体", 10F);
        TxtEndDate.Format = DateTimePickerFormat.Short;
        TxtEndDate.Location = new System.Drawing.Point(426, 247);
        TxtEndDate.Margin = new Padding(3, 4, 3, 4);
        TxtEndDate.Name = "TxtEndDate";
        TxtEndDate.Size = new System.Drawing.Size(149, 30);
        TxtEndDate.TabIndex = 58;
        LabEndDate.AutoSize = true;
        LabEndDate.Font = new System.Drawing.Font("华文中宋", 10F);
        LabEndDate.ForeColor = System.Drawing.Color.Blue;
        LabEndDate.Location = new System.Drawing.Point(322, 254);
        LabEndDate.Name = "LabEndDate";
        LabEndDate.Size = new System.Drawing.Size(110, 23);
        LabEndDate.TabIndex = 57;
        LabEndDate.Text = "结束日期：";
        TxtYhRate.Font = new System.Drawing.Font("华文中宋", 10F);
        TxtYhRate.Location = new System.Drawing.Point(620, 313);
        TxtYhRate.Margin = new Padding(3, 4, 3, 4);
        TxtYhRate.Name = "TxtYhRate";
        TxtYhRate.ReadOnly = true;
        TxtYhRate.Size = new System.Drawing.Size(97, 34);
        TxtYhRate.TabIndex = 60;
        label4.AutoSize = true;
        label4.Font = new System.Drawing.Font("华文中宋", 10F);
        label4.ForeColor = System.Drawing.Color.Blue;
        label4.Location = new System.Drawing.Point(515, 325);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(96, 23);
        label4.TabIndex = 59;
        label4.Text = "优惠税率:";
        CbxStatus.ForeColor = System.Drawing.Color.Crimson;
        CbxStatus.FormattingEnabled = true;
        CbxStatus.Items.AddRange(new object[] { "0", "0.03", "0.09", "0.13" });
        CbxStatus.Location = new System.Drawing.Point(130, 392);
        CbxStatus.Margin = new Padding(3, 4, 3, 4);
        CbxStatus.Name = "CbxStatus";
        CbxStatus.Size = new System.Drawing.Size(106, 26);
        CbxStatus.TabIndex = 62;
        LabStatus.AutoSize = true;
        LabStatus.Font = new System.Drawing.Font("华文中宋", 10F);
        LabStatus.ForeColor = System.Drawing.Color.Crimson;
        LabStatus.Location = new System.Drawing.Point(22, 396);
        LabStatus.Name = "LabStatus";
        LabStatus.Size = new System.Drawing.Size(96, 23);
        LabStatus.TabIndex = 61;
        LabStatus.Text = "是否启用:";
        AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(749, 534);
        Controls.Add(CbxStatus);
        Controls.Add(LabStatus);
        Controls.Add(TxtYhRate);
        Controls.Add(label4);
        Controls.Add(TxtEndDate);
        Controls.Add(LabEndDate);
        Controls.Add(txtStartDate);
        Controls.Add(label3);
        Controls.Add(TxtGoodsCode);
        Controls.Add(LabGoodsCode);
        Controls.Add(BtnClear);
        Controls.Add(BtnSave);
        Controls.Add(CbxYhRate);
        Controls.Add(TxtRate);
        Controls.Add(LabRate);
        Controls.Add(label2);
        Controls.Add(TxtManufacturer);
        Controls.Add(LabSpflbm);
        Controls.Add(TxtUnit);
        Controls.Add(LabUnit);
        Controls.Add(TxtGoodsSpec);
        Controls.Add(LabGoodsSpec);
        Controls.Add(TxtGoodsName);
        Controls.Add(label1);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Margin = new Padding(3, 4, 3, 4);
        Name = "FrmGoodsRatePolicyDetail";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "商品优惠政策编辑";
        FormClosing += FrmGoodsRatePolicyDetail_FormClosing;
        Load += FrmGoodsRatePolicyDetail_Load;
        ResumeLayout(false);
        PerformLayout();
    }
}
