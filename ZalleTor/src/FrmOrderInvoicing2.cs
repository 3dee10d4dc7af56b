/*
 * Runs the invoice-issuing dialog for one pretreated order, keyed by Fpqqlsh. Load fills the
 * seller labels from global settings, then GetOrderData fetches the order off the UI thread and
 * binds its lines to the grid. Toolbar and context-menu handlers reshape those lines: lot merging,
 * list mode, discount, unit switch, sorting and 0.01 nudges. OldData keeps the unmerged list so a
 * view can be restored. dataModel is the state every handler shares, and IsOrderEdit records
 * in-memory changes so BtnInvoiceIng_Click saves them before it validates the buyer and passes a
 * ModelFormParmt to FrmOrderTask.
 */
using ElsaVik;
using ElsaVik.Invoice;
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Microsoft.VisualBasic;

namespace ZalleTor
{
	public partial class FrmOrderInvoicing2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set to true whenever lines are added, deleted, discounted, converted, nudged or
		/// renumbered. When it is true, BtnInvoiceIng_Click saves the whole dataModel before
		/// issuing; otherwise it saves only changed buyer fields. GetOrderData resets it to false.
		/// </summary>
		public bool IsOrderEdit;
		/// <summary>
		/// Together with the four fields below, this holds a snapshot of the editable cells of the
		/// current row. DgvDataList_CellBeginEdit and TBtnRefreshData_Click take the snapshot, and
		/// UpGG compares the row against it to skip a save when nothing changed.
		/// </summary>
		private string GoodsName;

		private string GOODSSPEC;

		private string UNIT;

		private string NUM;

		private string PRICE;

		/// <summary>
		/// Holds the paper type code picked in CbxFpType_TextChanged under ZyApi; it is handed to
		/// FrmOrderTask as InvoicepzDm.
		/// </summary>
		private string fpdm;

		/// <summary>
		/// Holds the remark as it was before IsLiangPiao_Click appended the Remark2 texts, so the
		/// second click can put it back.
		/// </summary>
		private string OldRemark;

		private string OldSortId;

		private bool Unit;
		/// <summary>
		/// Identifies the order in every business call: the detail fetch, the email and phone
		/// helpers, CheckOrderIsKp and SwitchUnits. It is also the TaskOrderNo of the issued task.
		/// </summary>
		public string Fpqqlsh { get; set; }

		/// <summary>
		/// Holds the order header, its OrderDt lines and the totals Amount, Tax and TaxAmount.
		/// GetOrderData and redhh_Click replace it. The add, delete and discount paths keep the
		/// totals in step with the lines.
		/// </summary>
		public ZalleTorModel.TableOrderPretreatmentMt dataModel { get; set; }

		private FrmOrderInvoiceShow2 pdfshow = new FrmOrderInvoiceShow2();

		/// <summary>
		/// These are the data property names checked by FunCheckColumn().CheckView after binding.
		/// They match the grid columns' DataPropertyName values, except the hidden SORTID.
		/// </summary>
		private List<string> DtNames = new List<string> { "HH", "fphxz", "Fpqqlsh", "GoodsName", "GoodsSpec", "Unit", "Num", "Price", "Amount", "Rate", "Tax" };

		/// <summary>
		/// Holds the list that was bound before lot merging or list mode swapped in a derived list;
		/// leaving either mode rebinds it. MergeDetails_Click reads OldData[0], so it expects at
		/// least one line.
		/// </summary>
		private List<ZalleTorModel.TableOrderPretreatmentDt> OldData { get; set; } = new List<ZalleTorModel.TableOrderPretreatmentDt>();

		/// <summary>
		/// The form is hidden before its controls are built. Load shows it once the fetch has
		/// started.
		/// </summary>
		public FrmOrderInvoicing2(string fpqqlsh)
		{
			base.Hide();
			InitializeComponent();
			Fpqqlsh = fpqqlsh;
		}

		/// <summary>
		/// Each time the form opens it forces list mode off in the global InvoiceSetup. It also
		/// hides the paper-number and reversal fields until the order's type and KpType are known.
		/// </summary>
		private void FrmOrderInvoicing_Load(object sender, EventArgs e)
		{
			MergeDetails.Text = "清单模式";
			ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails = false;
			LabInvoice.Visible = false;
			txtInvoice.Visible = false;
			LabCode.Visible = false;
			txtCode.Visible = false;
			DgvDataList.AutoGenerateColumns = false;
			LabDateTime.Text = DateTime.Now.ToLongDateString().ToString();
			LabXhwmch.Text = ZalleTorModel.ModelDataParameter.BaseDataSetup.EnterpriseSetup.Name;
			LabXhdwsbh.Text = ZalleTorModel.ModelDataParameter.BaseDataSetup.EnterpriseSetup.TaxNum;
			xfdzdh.Text = ZalleTorModel.ModelDataParameter.BaseDataSetup.EnterpriseSetup.Address + " " + ZalleTorModel.ModelDataParameter.BaseDataSetup.EnterpriseSetup.TelPhone;
			xfyhzh.Text = ZalleTorModel.ModelDataParameter.BaseDataSetup.EnterpriseSetup.Account;
			LabClerk.Text = ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.Clerk;
			EmailSend.Checked = ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.SendEmail == "Y";
			LabElecInvoiceNumbe.Visible = false;
			PhoneSend.Checked = ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.SendPhone == "Y";
			TxtElecInvoiceNumber.Visible = false;
			lpdm.Visible = false;
			label13.Visible = false;
			txtcylx.Visible = false;
			cbxChtype.Visible = false;
			// Until the asynchronous fetch completes, handlers see this empty model instead of
			// null.
			dataModel = new ZalleTorModel.TableOrderPretreatmentMt();
			// GetEmail and GetPhone run synchronously on the UI thread, so they usually finish
			// before the fetched order is displayed.
			GetOrderData();
			GetEmail();
			GetPhone();
			Show();
		}

		/// <summary>
		/// The detail query runs on a pool thread through Action.BeginInvoke. Its completion
		/// callback marshals the UI work back with the form's BeginInvoke, which needs a window
		/// handle; that is why the method returns early when no handle exists yet.
		/// </summary>
		private void GetOrderData()
		{
			ZalleTorModel.ResultData<ZalleTorModel.TableOrderPretreatmentMt> resData = new ZalleTorModel.ResultData<ZalleTorModel.TableOrderPretreatmentMt>();
			if (!IsHandleCreated)
			{
				return;
			}
			new Action(delegate
			{
				try
				{
					resData = new ElsaVik.BllOrderPretreatment().GetOrderPretreatmentDetailBll(Fpqqlsh);
					if (!resData.Success)
					{
						MessageBox.Show(resData.Message, "错误");
					}
				}
				catch (Exception ex)
				{
					// A failure in the worker is logged and rethrown. The UI update in the
					// callback still runs.
					ElsaVik.FunLog.Error("BllOrderPretreatment/GetOrderData1", ex.Message);
					throw;
				}
			}).BeginInvoke(delegate
			{
				try
				{
					dataModel = resData.DataModel;
					BeginInvoke(new MethodInvoker(delegate
					{
						try
						{
							IsOrderEdit = false;
							TxtRemark.Text = resData.DataModel.Remark?.ToString().Trim();
							TxtGhdwmch.Text = resData.DataModel.Ghdwmch.Trim();
							TxtGhdwsbh.Text = resData.DataModel.Ghdwsbh;
							txtgfdz.Text = resData.DataModel.GhdzAndDh?.Trim();
							txtgfnumber.Text = resData.DataModel.GhNumber?.Trim();
							LabTaxAmount.Text = "￥" + resData.DataModel.TaxAmount;
							LabFpqqlsh.Text = resData.DataModel.Fpqqlsh;
							LabAmount.Text = "￥" + resData.DataModel.Amount;
							LabTax.Text = "￥" + resData.DataModel.Tax;
							// This maps the stored type code to the heading and the combo text,
							// the reverse of the mapping in BtnInvoiceIng_Click. Setting
							// CbxFpType.Text raises CbxFpType_TextChanged, which for paper types
							// under ZyApi requests the next paper invoice number. A code not
							// listed here leaves both controls unchanged.
							if (dataModel.Fplxdm == "002")
							{
								LabFpType.Text = "电子发票（增值税专用发票）";
								CbxFpType.Text = "增值税专用发票";
							}
							else if (dataModel.Fplxdm == "026")
							{
								LabFpType.Text = "电子发票（普通发票）";
								CbxFpType.Text = "普通发票";
							}
							else if (dataModel.Fplxdm == "007")
							{
								LabFpType.Text = "纸质普票二联";
								CbxFpType.Text = "纸质普票二联";
							}
							else if (dataModel.Fplxdm == "005")
							{
								LabFpType.Text = "纸质普票五联";
								CbxFpType.Text = "纸质普票五联";
							}
							else if (dataModel.Fplxdm == "004")
							{
								LabFpType.Text = "纸质专票";
								CbxFpType.Text = "纸质专票";
							}
							// The whole order is refused when any line has a positive TaxAmount,
							// Fphxz 0 and a negative Amount, or when Num is 0 while TaxAmount is
							// not. For example, Num 0 with TaxAmount 5.00 closes the form. The
							// return leaves the delegate before anything is bound.
							foreach (TableOrderPretreatmentDt dt in resData.DataModel.OrderDt)
							{
								if ((dt.TaxAmount > 0m && dt.Fphxz == 0 && dt.Amount < 0m) || (dt.Num == 0m && dt.TaxAmount != 0m))
								{
									MessageBox.Show($"单据明细异常拦截:明细行:{dt.SortId} 商品名称{dt.GoodsName}的 Amount为负,请到待处理中进行处理");
									Close();
									return;
								}
							}
							// The bound list is the same object as dataModel.OrderDt, so cell
							// edits write straight into the model's line objects.
							DgvDataList.DataSource = resData.DataModel.OrderDt;
							new FunCheckColumn().CheckView(DgvDataList, DtNames);
							// LoadHb must run after binding, because it captures the bound list as
							// OldData and may replace it with merged lines.
							LoadHb();
							// A nonzero KpType marks a reversal (task type 发票冲红). It shows the
							// original invoice number and code fields and preselects the first
							// reason, 开票有误. The payee and reviewer boxes are hidden.
							if (dataModel.KpType != 0)
							{
								LabElecInvoiceNumbe.Visible = true;
								TxtElecInvoiceNumber.Visible = true;
								TxtElecInvoiceNumber.Text = resData.DataModel.Fphm;
								lpdm.Visible = true;
								label13.Visible = true;
								txtcylx.Visible = true;
								cbxChtype.Visible = true;
								cbxChtype.SelectedIndex = 0;
								txtskr.Visible = false;
								txtfhr.Visible = false;
								labskr.Visible = false;
								labfhr.Visible = false;
							}
							else
							{
								// For a normal issue, the payee and reviewer boxes are filled from
								// the SHR and FHR settings and later passed to FrmOrderTask.
								txtskr.Visible = true;
								txtfhr.Visible = true;
								labskr.Visible = true;
								labskr.Text = ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.SHR;
								labfhr.Visible = true;
								labfhr.Text = ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.FHR;
							}
						}
						catch (Exception ex3)
						{
							ElsaVik.FunLog.Error("GetOrderData_BeginInvoke", ex3.Message);
						}
					}));
				}
				catch (Exception ex2)
				{
					ElsaVik.FunLog.Error("BllOrderPretreatment/GetOrderData2", ex2.Message);
				}
			}, null);
		}

		/// <summary>
		/// Redisplays the totals and rebinds the grid. DataSource is cleared first because
		/// assigning the same list again would not rebuild the rows.
		/// </summary>
		private void LoadOrderData()
		{
			LabTaxAmount.Text = "￥" + dataModel.TaxAmount;
			LabFpqqlsh.Text = dataModel.Fpqqlsh;
			LabAmount.Text = "￥" + dataModel.Amount;
			LabTax.Text = "￥" + dataModel.Tax;
			DgvDataList.DataSource = null;
			DgvDataList.DataSource = dataModel.OrderDt;
		}

		private void DgvDataList_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			e.AdvancedBorderStyle.All = DataGridViewAdvancedCellBorderStyle.None;
		}

		/// <summary>
		/// Draws the 1-based row number in the row header, offset 20 and 4 pixels from the row's
		/// corner.
		/// </summary>
		private void DgvDataList_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			using (SolidBrush b = new SolidBrush(DgvDataList.RowHeadersDefaultCellStyle.ForeColor))
			{
				e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font ?? DgvDataList.Font, b, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
			}
		}

		private void DgvDataList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex == -1)
			{
				return;
			}
			// Unit is true while UnitReplace_Click or the recompute below rewrites Num and Price, so
			// those writes must not trigger the recompute again.
			if (Unit)
			{
				return;
			}
			// In the designer's column order, indexes 0 and 1 are DGVSORTID and DGVHH. Editing
			// them only flags the order as changed and skips the Num/Price recompute.
			if (e.ColumnIndex == 0 || e.ColumnIndex == 1)
			{
				IsOrderEdit = true;
				return;
			}
			// Editing Num recomputes Price as Amount / Num, and editing Price recomputes Num as
			// Amount / Price, both rounded to 8 places; Amount itself never changes here. Example:
			// Amount 100 with Num set to 3 gives Price 33.33333333. A zero is left for UpGG to refuse.
			decimal num = decimal.Parse(DgvDataList.Rows[e.RowIndex].Cells["DgvcNum"].Value.ToString().Trim());
			decimal num2 = decimal.Parse(DgvDataList.Rows[e.RowIndex].Cells["DgvcPrice"].Value.ToString().Trim());
			decimal num3 = decimal.Parse(DgvDataList.Rows[e.RowIndex].Cells["DgvcAmount"].Value.ToString().Trim());
			// The flag is set before the derived cell is written, so the CellValueChanged raised
			// by that write returns at once.
			Unit = true;
			if (e.ColumnIndex == DgvDataList.Rows[e.RowIndex].Cells["DgvcNum"].ColumnIndex && num != 0m)
			{
				decimal num4 = Math.Round(num3 / num, 8);
				DgvDataList.Rows[e.RowIndex].Cells["DgvcPrice"].Value = num4;
			}
			else if (e.ColumnIndex == DgvDataList.Rows[e.RowIndex].Cells["DgvcPrice"].ColumnIndex && num2 != 0m)
			{
				decimal num5 = Math.Round(num3 / num2, 8);
				DgvDataList.Rows[e.RowIndex].Cells["DgvcNum"].Value = num5;
			}
			Unit = false;
		}

		/// <summary>
		/// In list mode, edits are not tracked. Otherwise the row's values are snapshotted before
		/// the edit so UpGG can tell whether anything changed.
		/// </summary>
		private void DgvDataList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails)
			{
				return;
			}
			if (e.RowIndex == -1)
			{
				return;
			}
			DataGridViewRow currentRow = DgvDataList.CurrentRow;
			GoodsName = currentRow.Cells["DgvcGoodsName"].Value.ToString().Trim();
			GOODSSPEC = currentRow.Cells["DgvcGoodsSpec"].Value.ToString().Trim();
			UNIT = currentRow.Cells["DgvcUnit"].Value.ToString().Trim();
			NUM = currentRow.Cells["DgvcNum"].Value.ToString().Trim();
			PRICE = currentRow.Cells["DgvcPrice"].Value.ToString().Trim();
		}

		/// <summary>
		/// CellValueChanged is raised before this event, so a Price or Num recomputed from the edit
		/// is already in the row when UpGG reads it.
		/// </summary>
		private void DgvDataList_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails)
			{
				return;
			}
			if (e.RowIndex == -1)
			{
				return;
			}
			UpGG(DgvDataList.CurrentRow.Index);
		}

		/// <summary>
		/// A right-click selects the row under the pointer unless it is already part of the
		/// selection. With a single row selected, the current cell moves there so delete and 0.01
		/// adjust act on it. A click on the row header (ColumnIndex -1) uses the first visible
		/// column.
		/// </summary>
		private void DgvDataList_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
			{
				if (!DgvDataList.Rows[e.RowIndex].Selected)
				{
					DgvDataList.ClearSelection();
					DgvDataList.Rows[e.RowIndex].Selected = true;
				}
				if (DgvDataList.SelectedRows.Count == 1)
				{
					DgvDataList.CurrentCell = DgvDataList.Rows[e.RowIndex].Cells[e.ColumnIndex >= 0 ? e.ColumnIndex : DgvDataList.Columns.GetFirstColumn(DataGridViewElementStates.Visible).Index];
				}
				GridViewContextMenuStrip.Show(Control.MousePosition.X, Control.MousePosition.Y);
			}
		}

		private void panel1_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.Chocolate, ButtonBorderStyle.Solid);
			e.Graphics.DrawLine(new Pen(Color.Chocolate), 0, MainPlane.Height - 1, MainPlane.Width, MainPlane.Height - 1);
		}

		/// <summary>
		/// Every panel handler draws the border using the form's ClientRectangle on the panel's own
		/// graphics. Only the top and left edges fall inside the panel, so the extra lines draw the
		/// bottom and right edges. The designer attaches this handler to both panel1 and panel2;
		/// both are 120 high, so the bottom line lands on each one's bottom edge.
		/// </summary>
		private void panel2_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.Chocolate, ButtonBorderStyle.Solid);
			e.Graphics.DrawLine(new Pen(Color.Chocolate), 0, panel2.Height - 1, panel2.Width, panel2.Height - 1);
		}

		private void panel3_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.Chocolate, ButtonBorderStyle.Solid);
			e.Graphics.DrawLine(new Pen(Color.Chocolate), 0, panel3.Height - 1, panel3.Width, panel3.Height - 1);
		}

		private void panel4_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.Chocolate, ButtonBorderStyle.Solid);
			e.Graphics.DrawLine(new Pen(Color.Chocolate), 0, panel4.Height - 1, panel4.Width, panel4.Height - 1);
			e.Graphics.DrawLine(new Pen(Color.Chocolate), panel4.Width - 1, 0, panel4.Width - 1, panel4.Height);
		}

		private void panel5_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.Chocolate, ButtonBorderStyle.Solid);
			e.Graphics.DrawLine(new Pen(Color.Chocolate), panel5.Width - 1, 0, panel5.Width - 1, panel5.Height);
		}

		private void panel6_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.Chocolate, ButtonBorderStyle.Solid);
		}

		private void panel7_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.Chocolate, ButtonBorderStyle.Solid);
			e.Graphics.DrawLine(new Pen(Color.Chocolate), panel7.Width - 1, 0, panel7.Width - 1, panel7.Height);
		}

		private void panel8_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.Chocolate, ButtonBorderStyle.Solid);
			e.Graphics.DrawLine(new Pen(Color.Chocolate), 0, panel8.Height - 1, panel8.Width, panel8.Height - 1);
		}

		private void panel9_Paint(object sender, PaintEventArgs e)
		{
			ControlPaint.DrawBorder(e.Graphics, base.ClientRectangle, Color.Chocolate, ButtonBorderStyle.Solid);
			e.Graphics.DrawLine(new Pen(Color.Chocolate), 0, panel9.Height - 1, panel9.Width, panel9.Height - 1);
			e.Graphics.DrawLine(new Pen(Color.Chocolate), panel9.Width - 1, 0, panel9.Width - 1, panel9.Height);
		}

		/// <summary>
		/// Loads the address stored for this order; on failure the box is left as it is. SetEmail
		/// writes the address back only after a successful issue.
		/// </summary>
		private void GetEmail()
		{
			ZalleTorModel.ResultData<string> resultData = new ElsaVik.BllOrderPretreatment().EmailHelper("Get", Fpqqlsh, "");
			if (resultData.Success)
			{
				txtemail.Text = resultData.DataModel;
			}
		}

		private void SetEmail()
		{
			ZalleTorModel.ResultData<string> resultData = new ElsaVik.BllOrderPretreatment().EmailHelper("Set", Fpqqlsh, txtemail.Text.Trim());
			if (!resultData.Success)
			{
				MessageBox.Show(resultData.Message);
			}
		}

		/// <summary>
		/// A failed lookup is reported only when the SendPhone setting is "Y".
		/// </summary>
		private void GetPhone()
		{
			ZalleTorModel.ResultData<string> resultData = new ElsaVik.BllOrderPretreatment().PhoneHelper("Get", Fpqqlsh, "");
			if (resultData.Success)
			{
				textPhone.Text = resultData.DataModel;
			}
			else if (ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.SendPhone == "Y")
			{
				MessageBox.Show(resultData.Message);
			}
		}

		private void SetPhone()
		{
			ZalleTorModel.ResultData<string> resultData = new ElsaVik.BllOrderPretreatment().PhoneHelper("Set", Fpqqlsh, textPhone.Text.Trim());
			if (!resultData.Success)
			{
				MessageBox.Show(resultData.Message);
			}
		}

		/// <summary>
		/// Maps the combo text to a type code, then acts only for 004 and 007. Under ZyApi it only
		/// checks the face-auth state. Otherwise it asks ApiInvoiceNst for the next code and
		/// number, passing "s" for 004 and "c" for 007.
		/// </summary>
		private void GetInvoiceCode()
		{
			string fpType = CbxFpType.Text;
			if (fpType == "增值税专用发票")
			{
				fpType = "002";
			}
			if (fpType == "普通发票")
			{
				fpType = "026";
			}
			if (fpType == "纸质普票")
			{
				fpType = "007";
			}
			if (fpType == "纸质专票")
			{
				fpType = "004";
			}
			if (fpType == "004" || fpType == "007")
			{
				if (ZalleTorModel.ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "ZyApi")
				{
					new ElsaVik.ApiInvoiceZy().GetFaceAuthStateBll();
					return;
				}
				string fplx = ((fpType == "004") ? "s" : "c");
				new ElsaVik.ApiInvoiceNst().getNextInvoiceCodeAndNum(fplx);
			}
		}

		/// <summary>
		/// Paper issuing needs the zpxe limit setting. An empty value stops with a message, and
		/// decimal.Parse throws on text that is not a number. The method returns true only when
		/// OrderSplitMt succeeds and reports false; every other outcome shows the result's message
		/// and returns false.
		/// </summary>
		public bool CFZP(ZalleTorModel.ModelFormParmt model)
		{
			if (ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.zpxe.Length == 0)
			{
				MessageBox.Show("纸票开具前请先设置纸票限额!");
				return false;
			}
			decimal zpxe = decimal.Parse(ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.zpxe);
			ZalleTorModel.ResultData<bool> resultData = new ElsaVik.BllOrderPretreatment().OrderSplitMt(model.TaskOrderNo, zpxe);
			if (resultData.Success && !resultData.DataModel)
			{
				return true;
			}
			MessageBox.Show(resultData.Message);
			return false;
		}

		private void BtnInvoiceIng_Click(object sender, EventArgs e)
		{
			string remark = TxtRemark.Text;
			string fphm = TxtElecInvoiceNumber.Text;
			string ghdwmch = TxtGhdwmch.Text.Trim();
			string ghdwsbh = TxtGhdwsbh.Text.Trim();
			string gfdz = txtgfdz.Text.Trim();
			string gfnumber = txtgfnumber.Text.Trim();
			// The combo text is mapped to the type code that is saved and checked below: 002, 026,
			// 007, 005 or 004.
			string fpType = CbxFpType.Text;
			if (fpType == "增值税专用发票")
			{
				fpType = "002";
			}
			if (fpType == "普通发票")
			{
				fpType = "026";
			}
			if (fpType == "纸质普票二联")
			{
				fpType = "007";
			}
			if (fpType == "纸质普票五联")
			{
				fpType = "005";
			}
			if (fpType == "纸质专票")
			{
				fpType = "004";
			}
			if (string.IsNullOrWhiteSpace(ghdwmch))
			{
				MessageBox.Show("购货单位名称不能为空", "错误");
				return;
			}
			// A buyer tax number may be left out only when IsNoTaxNumberMadeTicket is "Y". The 002
			// check below requires it even then.
			if (ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.IsNoTaxNumberMadeTicket != "Y" && string.IsNullOrWhiteSpace(ghdwsbh))
			{
				MessageBox.Show("购货单位识别号不能为空", "错误");
				return;
			}
			if (fpType == "002" && string.IsNullOrWhiteSpace(ghdwsbh))
			{
				MessageBox.Show("购货单位识别号不能为空", "错误");
				return;
			}
			if (fpType == "004" && (gfdz == "" || gfnumber == ""))
			{
				MessageBox.Show("纸质专票购方地址电话 开户行及账号信息不能为空", "错误");
				return;
			}
			// The check is skipped when no reason is selected, which is the case for a normal
			// issue. For reversals, choosing 开票有误 needs an extra confirmation because the whole
			// invoice is reversed.
			if (cbxChtype.SelectedIndex > -1 && cbxChtype.SelectedItem.ToString() == "开票有误" && MessageBox.Show("当前选择冲红类型为开票有误，会直接冲红整张发票，请核对后确认", "冲红提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) != DialogResult.OK)
			{
				return;
			}
			// Edits are saved with the buyer fields and type before the login and issued-state
			// checks. If a later check aborts, the saved edits stay.
			if (IsOrderEdit)
			{
				if (dataModel.OrderDt == null || dataModel.OrderDt.Count == 0)
				{
					MessageBox.Show("请添加商品", "提示");
					return;
				}
				if (MessageBox.Show("是否保存当前页面数据并开票 ", "提示", MessageBoxButtons.OKCancel) != DialogResult.OK)
				{
					return;
				}
				dataModel.Ghdwmch = ghdwmch;
				dataModel.Ghdwsbh = ghdwsbh;
				dataModel.GhdzAndDh = gfdz;
				dataModel.GhNumber = gfnumber;
				dataModel.Fplxdm = fpType;
				ZalleTorModel.ResultData<string> resultData = new ElsaVik.BllOrderPretreatment().EditOrderPretreatmentBll(dataModel);
				if (!resultData.Success)
				{
					MessageBox.Show(resultData.Message, "错误");
					return;
				}
			}
			if (ZalleTorModel.ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "ZyApi" && (string.IsNullOrWhiteSpace(ZalleTorModel.ModelDataParameter.BaseDataSetup.UserData.TaxAccountNumber) || string.IsNullOrWhiteSpace(ZalleTorModel.ModelDataParameter.BaseDataSetup.UserData.TaxAccountPwd)))
			{
				MessageBox.Show("失败,请设置电子税务局账号或密码", "提示");
				return;
			}
			// The short-circuit skips the face-auth call when either stored login status is "Y".
			// Only a failed face-auth check stops the issue.
			if (ZalleTorModel.ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "ZyApi" && ZalleTorModel.ModelDataParameter.BaseDataSetup.UserData.TaxAccountLoginStatus != "Y" && ZalleTorModel.ModelDataParameter.BaseDataSetup.UserData.IsLoginStatus != "Y" && !new ElsaVik.ApiInvoiceZy().GetFaceAuthStateBll().Success)
			{
				MessageBox.Show("失败,请登录认证后重试", "提示");
				return;
			}
			if (dataModel.KpType != 0 && string.IsNullOrWhiteSpace(fphm))
			{
				MessageBox.Show("发票冲红，原发票号码不能为空", "错误");
				return;
			}
			// Without line edits, the buyer data is saved only when the name, tax number or type
			// differs. A change to the address or account alone does not trigger this save.
			if (!IsOrderEdit && (dataModel.Ghdwmch != ghdwmch || dataModel.Ghdwsbh != ghdwsbh || dataModel.Fplxdm != fpType))
			{
				ZalleTorModel.ResultData<string> resultData2 = new ElsaVik.BllOrderPretreatment().EditOrderPretreatmentClientBll(dataModel.Fpqqlsh, ghdwmch, ghdwsbh, gfdz, gfnumber, fpType);
				if (!resultData2.Success)
				{
					MessageBox.Show(resultData2.Message, "错误");
					return;
				}
			}
			ZalleTorModel.ResultData<string> resultData3 = new ElsaVik.BllOrderInvoice().CheckOrderIsKp(Fpqqlsh);
			if (!resultData3.Success)
			{
				MessageBox.Show(resultData3.Message, "错误");
				return;
			}
			string taskType = "发票开具";
			if (dataModel.KpType != 0)
			{
				taskType = "发票冲红";
			}
			// CHtype comes from GetChType, and FPDM is the original invoice code typed into lpdm.
			ZalleTorModel.ModelFormParmt model = new ZalleTorModel.ModelFormParmt
			{
				TaskOrderNo = Fpqqlsh,
				TaskType = taskType,
				Remark = remark,
				ElecInvoiceNumber = fphm,
				CHtype = GetChType(),
				FPDM = lpdm.Text
			};
			// The UserRed toggle reads 恢复默认 while the red-number mode is on. The typed number is
			// then also sent as RedFPHM.
			if (UserRed.Text == "恢复默认")
			{
				model.RedFPHM = fphm;
			}
			// For a paper issue, CFZP runs first and the form is closed with OK whatever the
			// result. The issue goes on in this handler only when CFZP returned true.
			if (LabFpType.Text.Contains("纸质") && taskType == "发票开具")
			{
				bool isshow = CFZP(model);
				base.DialogResult = DialogResult.OK;
				Close();
				if (!isshow)
				{
					return;
				}
			}
			// Sending an SMS sets the global SendPhone to "Y" and stores the number before the
			// task runs.
			if (textPhone.Text.Trim() != "" && PhoneSend.Checked)
			{
				ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.SendPhone = "Y";
				SetPhone();
			}
			// FrmOrderTask carries out the issue or reversal modally. A non-OK result shows its
			// message and leaves this form open for another try.
			FrmOrderTask frmOrderTask = new FrmOrderTask(model);
			if (txtemail.Text.Trim() != "" && EmailSend.Checked)
			{
				frmOrderTask.Email = txtemail.Text.Trim();
			}
			// The paper number box is visible only after CbxFpType_TextChanged showed the paper
			// fields, so the paper type, number and code are passed along.
			if (txtInvoice.Visible)
			{
				frmOrderTask.InvoicepzDm = fpdm?.Trim();
				frmOrderTask.InvoiceNumber = txtInvoice.Text?.Trim();
				frmOrderTask.InvoiceCode = txtCode.Text?.Trim();
			}
			frmOrderTask.skr = labskr.Text;
			frmOrderTask.fhr = labfhr.Text;
			frmOrderTask.ShowDialog();
			if (frmOrderTask.DialogResult != DialogResult.OK)
			{
				MessageBox.Show(frmOrderTask.ResultData.Message);
				return;
			}
			if (txtemail.Text.Trim() != "" && EmailSend.Checked)
			{
				SetEmail();
			}
			Hide();
			// This applies when the paper fields are hidden and txtCode still holds its designer
			// text 123456. The issued invoice is read from the cache, and the viewer opens only
			// when the cached record has a FilePath. HttpFilePath receives the same local path.
			if (!txtInvoice.Visible && txtCode.Text?.Trim() == "123456")
			{
				TableOrderInvoice tableOrderInvoice = new CacheInvoiceData().GetModelOrderInvoiceCase(model.TaskOrderNo);
				if (tableOrderInvoice != null)
				{
					// With no cached record, the number typed in the box is kept as
					// ElecInvoiceNumber.
					fphm = tableOrderInvoice?.Fphm;
				}
				model.Fplxdm = tableOrderInvoice?.Fplxdm;
				model.FileName = tableOrderInvoice?.FileName;
				model.FilePath = tableOrderInvoice?.FilePath;
				model.HttpFilePath = tableOrderInvoice?.FilePath;
				model.ElecInvoiceNumber = fphm;
				if (model.FilePath != null)
				{
					try
					{
						FrmOrderInvoiceShow frmOrderInvoiceShow = new FrmOrderInvoiceShow(model);
						frmOrderInvoiceShow.ShowDialog();
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
			}
			base.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// The codes for 开票有误 and 销货退回 swap between the two APIs: ZyApi gives 01 and 02, others
		/// give 02 and 01. 销售折让 and any other text give 04. For example, 销货退回 under ZyApi yields
		/// "02".
		/// </summary>
		private string GetChType()
		{
			string type = cbxChtype.Text;
			if (ZalleTorModel.ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "ZyApi")
			{
				switch (type)
				{
					case "开票有误":
						return "01";
					case "销货退回":
						return "02";
					case "销售折让":
						return "04";
					default:
						return "04";
				}
			}
			switch (type)
			{
				case "销货退回":
					return "01";
				case "开票有误":
					return "02";
				case "销售折让":
					return "04";
				default:
					return "04";
			}
		}

		/// <summary>
		/// The heading follows the type, and paper types use the combo text itself. For reversals
		/// only the heading changes. For a normal paper issue, the number and code fields appear
		/// and, under ZyApi, the next paper number is requested. Electronic types hide those fields
		/// again and bring email back.
		/// </summary>
		private void CbxFpType_TextChanged(object sender, EventArgs e)
		{
			string fplx = CbxFpType.Text;
			bool showCode = false;
			if (fplx == "增值税专用发票")
			{
				LabFpType.Text = "电子发票（增值税专用发票）";
			}
			if (fplx.Contains("纸质"))
			{
				LabFpType.Text = fplx;
				showCode = true;
			}
			if (fplx == "普通发票")
			{
				LabFpType.Text = "电子发票（普通发票）";
			}
			if (dataModel.KpType != 0)
			{
				return;
			}
			if (showCode)
			{
				LabInvoice.Visible = true;
				txtInvoice.Visible = true;
				LabCode.Visible = true;
				txtCode.Visible = true;
				if (ZalleTorModel.ModelDataParameter.BaseDataSetup.SystemSetup.ApiType == "ZyApi")
				{
					string getfplx = "04";
					string text = fplx;
					// The nested conditional maps 纸质普票二联 to "04", 纸质普票五联 to "05" and 纸质专票 to
					// "1130"; any other text gives "04". For example, 纸质普票五联 gives "05".
					getfplx = ((!(text == "纸质普票二联")) ? ((!(text == "纸质普票五联")) ? ((text == "纸质专票") ? "1130" : "04") : "05") : "04");
					fpdm = getfplx;
					ZalleTorModel.ResultData<string> resultData = new ElsaVik.ApiInvoiceZy().obtainNoticNumber(getfplx);
					if (resultData.Success && resultData.DataModel != null)
					{
						Dictionary<string, object> resultDataDic = JsonConvert.DeserializeObject<Dictionary<string, object>>(resultData.DataModel.ToString());
						// The dictionary indexer requires both the fphm and fpdm keys in the JSON;
						// a missing key throws KeyNotFoundException.
						txtInvoice.Text = resultDataDic["fphm"]?.ToString();
						txtCode.Text = resultDataDic["fpdm"]?.ToString();
						EmailSend.Visible = false;
						txtemail.Visible = false;
					}
					else
					{
						MessageBox.Show("发票号码获取失败:" + resultData.Message);
						LabInvoice.Text = null;
						txtInvoice.Text = null;
						LabCode.Text = null;
						txtCode.Text = null;
					}
				}
				else
				{
					MessageBox.Show("诺诺暂无开纸票功能,请勿选择纸质专票和纸质普票");
				}
			}
			else
			{
				LabInvoice.Visible = false;
				txtInvoice.Visible = false;
				LabCode.Visible = false;
				txtCode.Visible = false;
				EmailSend.Visible = true;
				txtemail.Visible = true;
			}
		}

		/// <summary>
		/// The toolbar and the context menu both use this handler. The new line is appended to
		/// dataModel with its totals added, and the grid is rebound to the model's list.
		/// </summary>
		private void BtnAddGoods_Click(object sender, EventArgs e)
		{
			FrmInputGoods frm = new FrmInputGoods(dataModel.TaxAmount);
			frm.ShowDialog();
			if (frm.DialogResult != DialogResult.OK)
			{
				return;
			}
			ZalleTorModel.TableOrderPretreatmentDt tableModel = frm.ModelGoodsData;
			AddOrderGoods(tableModel);
			IsOrderEdit = true;
			LoadOrderData();
		}

		/// <summary>
		/// The line is found by the hidden DGVSORTID of the current cell's row. It is removed with
		/// its totals subtracted, and the grid is rebound.
		/// </summary>
		private void BtnDltGoods_Click(object sender, EventArgs e)
		{
			if (DialogResult.OK == MessageBox.Show("是否删除当前选中商品 ", "提示", MessageBoxButtons.OKCancel))
			{
				int currentRow = DgvDataList.CurrentCell.RowIndex;
				int sortid = int.Parse(DgvDataList.Rows[currentRow].Cells["DGVSORTID"].Value.ToString());
				DltOrderGoods(sortid);
				IsOrderEdit = true;
				LoadOrderData();
			}
		}

		/// <summary>
		/// Confirming starts an asynchronous refetch. Whatever the answer, the current row is
		/// snapshotted at once, so the snapshot reads the rows bound before the refetch lands.
		/// </summary>
		private void TBtnRefreshData_Click(object sender, EventArgs e)
		{
			if (DialogResult.OK == MessageBox.Show("是否重置当前页面数据 ", "提示", MessageBoxButtons.OKCancel))
			{
				GetOrderData();
			}
			DataGridViewRow currentRow = DgvDataList.CurrentRow;
			GoodsName = currentRow.Cells["DgvcGoodsName"].Value.ToString().Trim();
			GOODSSPEC = currentRow.Cells["DgvcGoodsSpec"].Value?.ToString().Trim();
			UNIT = currentRow.Cells["DgvcUnit"].Value.ToString().Trim();
			NUM = currentRow.Cells["DgvcNum"].Value.ToString().Trim();
			PRICE = currentRow.Cells["DgvcPrice"].Value.ToString().Trim();
		}

		/// <summary>
		/// SortId becomes count + 1, so ids stay 1..n as long as DltOrderGoods renumbers after each
		/// removal. For example, with 3 lines the new one gets 4. The header totals grow by the
		/// line's amounts.
		/// </summary>
		private ZalleTorModel.ResultData<string> AddOrderGoods(ZalleTorModel.TableOrderPretreatmentDt modelDt)
		{
			modelDt.SortId = dataModel.OrderDt.Count + 1;
			modelDt.Fpqqlsh = dataModel.Fpqqlsh;
			dataModel.OrderDt.Add(modelDt);
			dataModel.Tax += modelDt.Tax;
			dataModel.TaxAmount += modelDt.TaxAmount;
			dataModel.Amount += modelDt.Amount;
			return new ZalleTorModel.ResultData<string>
			{
				Success = true
			};
		}

		/// <summary>
		/// Removes the first line with the given SortId, renumbers the rest 1..n in list order and
		/// subtracts the line's amounts from the totals. For example, deleting 2 out of 1, 2, 3
		/// turns the old 3 into 2.
		/// </summary>
		private ZalleTorModel.ResultData<string> DltOrderGoods(int sortId)
		{
			ZalleTorModel.TableOrderPretreatmentDt modelDt = dataModel.OrderDt.FirstOrDefault((ZalleTorModel.TableOrderPretreatmentDt a) => a.SortId == sortId);
			dataModel.OrderDt.Remove(modelDt);
			if (dataModel.OrderDt.Count > 0)
			{
				int index = 1;
				dataModel.OrderDt.ForEach(delegate(ZalleTorModel.TableOrderPretreatmentDt a)
				{
					a.SortId = index;
					index++;
				});
			}
			dataModel.Tax -= modelDt.Tax;
			dataModel.TaxAmount -= modelDt.TaxAmount;
			dataModel.Amount -= modelDt.Amount;
			return new ZalleTorModel.ResultData<string>
			{
				Success = true
			};
		}

		/// <summary>
		/// The button text shows the mode it offers; 清单模式 means the grid shows the detail lines.
		/// Entering list mode asks MergeDetails for a merged view from the first line's Spflbm and
		/// Rate and the order totals, and shows it read-only; dataModel is left as it is. Leaving
		/// rebinds OldData, lets LoadHb reapply lot merging, and shows the model totals again. The
		/// cell edit handlers ignore edits while the global flag is set.
		/// </summary>
		private void MergeDetails_Click(object sender, EventArgs e)
		{
			if (MergeDetails.Text == "清单模式")
			{
				MergeDetails.Text = "详细模式";
				ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails = true;
				ZalleTorModel.ResultData<ZalleTorModel.TableOrderPretreatmentMt> result = new ElsaVik.BllOrderPretreatment().MergeDetails(OldData[0].Spflbm.Trim(), OldData[0].Rate, dataModel.Amount, dataModel.Tax, dataModel.TaxAmount);
				if (result.Success)
				{
					DgvDataList.DataSource = result.DataModel.OrderDt;
					DgvDataList.ReadOnly = true;
					if (result.DataModel.Amount != dataModel.Amount || result.DataModel.Tax != dataModel.Tax || result.DataModel.TaxAmount != dataModel.TaxAmount)
					{
						LabTaxAmount.Text = "￥" + result.DataModel.TaxAmount;
						LabAmount.Text = "￥" + result.DataModel.Amount;
						LabTax.Text = "￥" + result.DataModel.Tax;
					}
				}
				return;
			}
			MergeDetails.Text = "清单模式";
			ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails = false;
			DgvDataList.DataSource = OldData;
			LoadHb();
			DgvDataList.ReadOnly = false;
			LabTaxAmount.Text = "￥" + dataModel.TaxAmount;
			LabAmount.Text = "￥" + dataModel.Amount;
			LabTax.Text = "￥" + dataModel.Tax;
		}

		/// <summary>
		/// Records the current source as OldData, then applies the global IsPiHaoHeBing setting.
		/// When it is "Y", a non-empty LotNumberMerging result replaces the grid as a read-only
		/// view, while an empty result keeps the unmerged lines.
		/// </summary>
		private void LoadHb()
		{
			if (ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.IsPiHaoHeBing == "Y")
			{
				OldData = DgvDataList.DataSource as List<ZalleTorModel.TableOrderPretreatmentDt>;
				PIhaoHB.Text = "批号不合并";
				List<ZalleTorModel.TableOrderPretreatmentDt> result = new ElsaVik.BllOrderPretreatment().LotNumberMerging(OldData);
				if (result.Count > 0)
				{
					DgvDataList.DataSource = result;
					DgvDataList.ReadOnly = true;
				}
			}
			else
			{
				OldData = DgvDataList.DataSource as List<ZalleTorModel.TableOrderPretreatmentDt>;
				PIhaoHB.Text = "批号合并";
			}
		}

		private void PIhaoHB_Click(object sender, EventArgs e)
		{
			PiHaoHeBing();
		}

		/// <summary>
		/// The button text decides the direction, and the choice is stored globally as "Y" or "N"
		/// so LoadHb applies it the next time. Unmerging rebinds OldData and makes the grid
		/// editable.
		/// </summary>
		private void PiHaoHeBing()
		{
			if (PIhaoHB.Text == "批号合并")
			{
				OldData = DgvDataList.DataSource as List<ZalleTorModel.TableOrderPretreatmentDt>;
				PIhaoHB.Text = "批号不合并";
				ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.IsPiHaoHeBing = "Y";
				List<ZalleTorModel.TableOrderPretreatmentDt> result = new ElsaVik.BllOrderPretreatment().LotNumberMerging(OldData);
				if (result.Count > 0)
				{
					DgvDataList.DataSource = result;
					DgvDataList.ReadOnly = true;
				}
				return;
			}
			PIhaoHB.Text = "批号合并";
			ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.IsPiHaoHeBing = "N";
			DgvDataList.DataSource = OldData;
			DgvDataList.ReadOnly = false;
		}

		/// <summary>
		/// All non-digits are stripped, so "85%" gives 85 and SetZk(85) keeps 85% of each price.
		/// Cancelling returns an empty string. Accepting the default text leaves no digits, so
		/// nothing happens. Values outside 1..100 are ignored. A digit run too long for int makes
		/// int.Parse throw OverflowException.
		/// </summary>
		private void DaZhe_Click(object sender, EventArgs e)
		{
			string input = Interaction.InputBox("输入范围1-100 单位为百分比", "整单打折", "单位:%");
			if (input.Length == 0)  
			{
				return;
			}
			string document = Regex.Replace(input, "[^0-9]+", "");
			if (document.Length != 0)
			{
				if (int.Parse(document) < 1 || int.Parse(document) > 100)  
				{
					return;
				}
				SetZk(decimal.Parse(document));
			}
		}

		/// <summary>
		/// Price is scaled by num/100. TaxAmount is rounded from Price × Num × (1 + Rate), Amount
		/// is rounded back from it, and Tax is the difference; the totals are rebuilt from zero.
		/// For example, Price 10, Num 3, Rate 0.13 at 90% gives Price 9, TaxAmount 30.51, Amount
		/// 27.00 and Tax 3.51. Both merged views are switched off because the grid is rebound to
		/// dataModel.OrderDt.
		/// </summary>
		private void SetZk(decimal num)
		{
			dataModel.Amount = 0m;
			dataModel.Tax = 0m;
			dataModel.TaxAmount = 0m;
			foreach (ZalleTorModel.TableOrderPretreatmentDt dt in dataModel.OrderDt)
			{
				dt.Price *= num / new decimal(100) ;
				dt.TaxAmount = Math.Round(dt.Price * dt.Num * (1m + dt.Rate), 2);
				dt.Amount = Math.Round(dt.TaxAmount / (1m + dt.Rate), 2);
				dt.Tax = dt.TaxAmount - dt.Amount;
				dataModel.Amount += dt.Amount;
				dataModel.Tax += dt.Tax;
				dataModel.TaxAmount += dt.TaxAmount;
			}
			LoadOrderData();
			MergeDetails.Text = "清单模式";
			ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.MergeDetails = false;
			PIhaoHB.Text = "批号合并";
			ZalleTorModel.ModelDataParameter.BaseDataSetup.InvoiceSetup.IsPiHaoHeBing = "N";
			IsOrderEdit = true;
		}

		/// <summary>
		/// The flag stops CellValueChanged from recomputing while Num and Price are rewritten.
		/// Toward kilograms, each 克 line becomes 公斤 with Price ×1000 and Num ÷1000, so 500 克 at
		/// 0.02 becomes 0.5 公斤 at 20 with Amount unchanged. The reverse applies toward grams. The
		/// label switches to 切换到G only if at least one gram line was converted.
		/// </summary>
		private void UnitReplace_Click(object sender, EventArgs e)
		{
			bool checkG = true;
			Unit = true;
			foreach (ZalleTorModel.TableOrderPretreatmentDt a in dataModel.OrderDt)
			{
				string unit = a.Unit.Trim().ToUpper();
				decimal price = a.Price;
				decimal num = a.Num;
				if (UnitReplace.Text == "切换到KG")
				{
					if (unit == "克")
					{
						a.Price = price * 1000m;
						a.Num = num / 1000m;
						a.Unit = "公斤";
						checkG = false;
					}
				}
				else if (unit == "公斤")
				{
					a.Price = price / 1000m;
					a.Num = num * 1000m;
					a.Unit = "克";
					checkG = true;
				}
			}
			IsOrderEdit = true;
			// The list is the one already bound, so Refresh repaints the rows with the new values.
			DgvDataList.DataSource = dataModel.OrderDt;
			DgvDataList.Refresh();
			UnitReplace.Text = (checkG ? "切换到KG" : "切换到G");
			Unit = false;
		}

		/// <summary>
		/// Returns early when the row still matches the BeginEdit snapshot. The sort id comes from
		/// CurrentRow. Empty cells and a zero Num or Price are refused, and decimal.Parse throws on
		/// text that is not a number. A valid change is saved at once through SwitchUnits, whatever
		/// the state of IsOrderEdit.
		/// </summary>
		private void UpGG(int index)
		{
			DataGridViewRow currentrow = DgvDataList.Rows[index];
			string thisgoodsname = currentrow.Cells["DgvcGoodsName"].Value.ToString().Trim();
			string thisgoodsspec = currentrow.Cells["DgvcGoodsSpec"].Value.ToString().Trim();
			string thisunit = currentrow.Cells["DgvcUnit"].Value.ToString().Trim();
			string thisnum = currentrow.Cells["DgvcNum"].Value.ToString().Trim();
			string thisprice = currentrow.Cells["DgvcPrice"].Value.ToString().Trim();
			if (GoodsName == thisgoodsname && GOODSSPEC == thisgoodsspec && UNIT == thisunit && NUM == thisnum && PRICE == thisprice)
			{
				return;
			}
			string fpqqlsh = Fpqqlsh;
			string createby = LabClerk.Text;
			string handit = "明细修改";
			string sortid = DgvDataList.CurrentRow.Cells["DGVSORTID"].Value.ToString().Trim();
			// The || chain short-circuits, so the decimal.Parse calls are reached only when every
			// string is non-empty.
			if (sortid == "" || thisgoodsname == "" || thisgoodsspec == "" || thisunit == "" || thisnum == "" || thisprice == "" || decimal.Parse(thisnum) == 0m || decimal.Parse(thisprice) == 0m)
			{
				MessageBox.Show("明细项不能有空值");
			}
			else
			{
				var res = new ElsaVik.BllOrderInvoice().SwitchUnits(fpqqlsh, sortid, handit, thisgoodsname, thisgoodsspec, thisunit, thisnum, thisprice, createby);
				if (!res.Success)
				{
					MessageBox.Show("明细修改失败:" + res.Message);
				}
			}
		}

		/// <summary>
		/// A successful lookup with entries saves the remark and appends each Remark2 text,
		/// separated by spaces. A successful lookup with no entries returns silently, and a failed
		/// one shows a message. The second click restores OldRemark, which drops any remark typed
		/// in between.
		/// </summary>
		private void IsLiangPiao_Click(object sender, EventArgs e)
		{
			if (IsLiangPiao.Text == "两票制")
			{
				ZalleTorModel.ResultData<ZalleTorModel.ModelSaleOutMt> res = new ElsaVik.BllOrderSaleOut().GetRemark2(dataModel.Fpqqlsh);
				if (res.Success)
				{
					if (res.DataList.Count <= 0)
					{
						return;
					}
					OldRemark = TxtRemark.Text;
					{
						foreach (ZalleTorModel.ModelSaleOutMt item in res.DataList)
						{
							TxtRemark.Text = TxtRemark.Text + " " + item.Remark2;
						}
						IsLiangPiao.Text = "取消两票制";
						return;
					}
				}
				MessageBox.Show("没有找到该流水号下对应单据的备注2信息，请检查");
			}
			else
			{
				TxtRemark.Text = OldRemark;
				IsLiangPiao.Text = "两票制";
			}
		}

		private void FrmOrderInvoicing_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		private void SoridSort_Click(object sender, EventArgs e)
		{
			// EndEdit commits a pending cell edit before the list is replaced, so it is not lost
			// in the rebinding.
			DgvDataList.EndEdit();
			// OrderBy is stable, so lines with equal HH keep their relative order. SortId is not
			// renumbered, so the delete and 0.01 handlers still find lines by their old ids.
			dataModel.OrderDt = dataModel.OrderDt.OrderBy((TableOrderPretreatmentDt x) => x.HH).ToList<TableOrderPretreatmentDt>();
			DgvDataList.DataSource = dataModel.OrderDt;
			DgvDataList.Refresh();
		}

		/// <summary>
		/// Toggles the label between the blue and red original-number captions. BtnInvoiceIng_Click
		/// reads UserRed.Text to decide whether to set RedFPHM.
		/// </summary>
		private void UserRed_Click(object sender, EventArgs e)
		{
			if (LabElecInvoiceNumbe.Text == "对应蓝票号码：")
			{
				UserRed.Text = "恢复默认";
				LabElecInvoiceNumbe.Text = "对应红票号码：";
				return;
			}
			UserRed.Text = "负数票回写";
			LabElecInvoiceNumbe.Text = "对应蓝票号码：";
		}

		/// <summary>
		/// Moves 0.01 from Tax to Amount on the line with the current row's hidden SortId, leaving
		/// the line's TaxAmount as it was. For example, Amount 100.00 and Tax 13.00 become 100.01
		/// and 12.99. The header totals are not touched.
		/// </summary>
		private void 金额Add(object sender, EventArgs e)
		{
			if (DgvDataList.CurrentCell.RowIndex == -1)
			{
				MessageBox.Show("请先选择明细行");
				return;
			}
			int sortId = int.Parse(DgvDataList.CurrentRow.Cells["DGVSORTID"].Value.ToString());
			TableOrderPretreatmentDt tableOrderPretreatmentDt = dataModel.OrderDt.FirstOrDefault((TableOrderPretreatmentDt a) => a.SortId == sortId);
			tableOrderPretreatmentDt.Amount += 0.01m;
			tableOrderPretreatmentDt.Tax -= 0.01m;
			DgvDataList.Refresh();
			IsOrderEdit = true;
		}

		/// <summary>
		/// Mirrors 金额Add: 0.01 moves from Amount to Tax, so Amount 100.00 and Tax 13.00 become
		/// 99.99 and 13.01.
		/// </summary>
		private void 税额Add(object sender, EventArgs e)
		{
			if (DgvDataList.CurrentCell.RowIndex == -1)
			{
				MessageBox.Show("请先选择明细行");
				return;
			}
			int sortId = int.Parse(DgvDataList.CurrentRow.Cells["DGVSORTID"].Value.ToString());
			TableOrderPretreatmentDt tableOrderPretreatmentDt = dataModel.OrderDt.FirstOrDefault((TableOrderPretreatmentDt a) => a.SortId == sortId);
			tableOrderPretreatmentDt.Amount -= 0.01m;
			tableOrderPretreatmentDt.Tax += 0.01m;
			DgvDataList.Refresh();
			IsOrderEdit = true;
		}

		/// <summary>
		/// GetRedHH receives the current model and the original invoice number. On success its
		/// model replaces dataModel, which every later handler and the save in BtnInvoiceIng_Click
		/// then use.
		/// </summary>
		private void redhh_Click(object sender, EventArgs e)
		{
			ZalleTorModel.ResultData<TableOrderPretreatmentMt> redHH = new ElsaVik.BllOrderInvoice().GetRedHH(dataModel, TxtElecInvoiceNumber.Text.Trim());
			if (redHH.Success)
			{
				dataModel = redHH.DataModel;
				DgvDataList.Refresh();
			}
			else
			{
				MessageBox.Show(redHH.Message);
			}
		}
	}
}
