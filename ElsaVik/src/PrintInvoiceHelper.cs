/*
 * Renders an invoice onto a 1101 by 777 pixel bitmap and prints it, either on the configured
 * invoice printer or on one chosen in a dialog. Print draws the buyer and seller blocks through
 * SetStr and the item table through SetMx. It then adds the header fields, a QR code from ewm, and
 * totals summed from the detail lines, all in the configured font family. The Graphics, model,
 * totals and finished bitmap live in instance fields that the drawing helpers and the PrintPage
 * handler read. Cell text is sized by GetFontForRectangle.
 */
using ZalleTorModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ElsaVik
{
    public class PrintInvoiceHelper
    {
        private Graphics g;
        private Bitmap Img;
        private StringFormat stringFormat = new StringFormat();
        /// <summary>
        /// Running totals of amount and tax, reset before each summing pass in Print.
        /// </summary>
        decimal hjje = 0, hjse = 0;
        InvoiceModel model { get; set; }
        public ResultData<bool> Print(InvoiceModel data ,bool Auto=false)
        {
            try
            {
                // Every font below is built from this family name, so an empty setting stops Print
                // before any drawing.
                if (ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly==null || ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly== "")
                {
                    return new ResultData<bool>() { Success = false, Message = $"请检查纸票字体" };
                }
                // The shared centered format is used for the serial block, remarks and table
                // cells, while SetStr and the header fields draw left-aligned.
                stringFormat.Alignment = StringAlignment.Center;
                model = data;
                Bitmap bitmap=new Bitmap(1101, 777,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                 g = Graphics.FromImage(bitmap);
                //高质量输出
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                // Buyer block: SetStr moves the rectangle down 30 before each line, so the four
                // lines land at Y 142, 172, 202 and 232.
                Rectangle rectangle = new Rectangle(175, 112, 400, 30);
                List<string> strings = new List<string>();
                strings.Add(model.ghdwmc?.Trim());
                strings.Add(model.ghdwdm?.Trim());
                strings.Add(model.ghdwdzdh?.Trim());
                strings.Add(model.ghdwyhzh?.Trim());

                SetStr(g, strings, rectangle, 30);
                // The seller block uses a 25-pixel step, putting its lines at Y 530, 555, 580 and
                // 605.
                rectangle = new Rectangle(175, 505, 400, 30);
                strings = new List<string>();
                strings.Add(model.xhdwmc?.Trim());
                strings.Add(model.xhdwdm?.Trim());
                strings.Add(model.xhdwdzdh?.Trim());
                strings.Add(model.xhdwyhzh?.Trim());
                SetStr(g, strings, rectangle, 25);
                rectangle = new Rectangle(630, 150, 380, 110); 
                string sphm = $"数电票号码:{ model.fphm}" + "\r\n全国增值税发票查验平台:\r\nhttp://inv-veri.chinatax.gov.cn/";
                g.DrawString(sphm?.Trim(), new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 13), Brushes.Black, rectangle, stringFormat);
                rectangle = new Rectangle(630, 530, 380, 110);
                g.DrawString(model.bz?.Trim(), new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 12), Brushes.Black, rectangle, stringFormat);
                SetMx();
                g.DrawString(model.zzfphm?.Trim(), new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 20,FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, new Rectangle(930, 35, 200, 0));
                g.DrawString(model.fpdm?.Trim(), new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 20, FontStyle.Regular, GraphicsUnit.Pixel), Brushes.Black, new Rectangle(930, 60, 200,0));
                // kprq must be exactly yyyyMMddHHmmss. Any other shape throws, and Print returns
                // the parse message as a failure.
                DateTime date = DateTime.ParseExact(model.kprq?.Trim(), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                string formattedDate = date.ToString("yyyy年MM月dd日");
                g.DrawString(formattedDate, new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 15), Brushes.Black, new Rectangle(870 , 100, 200, 0));
                var imgok = Image.FromStream(new MemoryStream(FunFiles.FunCreateRQCode(model.ewm).GetBuffer()));
                g.DrawImage(imgok, new Rectangle(0, 25, 100, 100));
                // Totals are recomputed from every detail line, including lines beyond the rows
                // SetMx has room to draw.
                hjje = 0;
                hjse = 0;
                foreach (var item in model.zbmx)
                {
                    hjje += decimal.Parse(item.je?.Trim());
                    hjse += decimal.Parse(item.se?.Trim());
                }

                // Casting to double before ToString drops trailing zeros, so 100.50 prints as
                // 100.5, while the grand total below is rounded to two decimals.
                g.DrawString("¥" + ((double)hjje).ToString(), new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 14), Brushes.Black, new Rectangle(700, 455, 600, 0));
                g.DrawString("¥" + ((double)hjse).ToString(), new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 14), Brushes.Black, new Rectangle(920, 455, 600, 0));
                // The grand total goes through ConvertToChinese for the uppercase amount line,
                // followed by 整.
                g.DrawString($"ⓧ{ConvertToChinese(decimal.Parse((hjje + hjse).ToString()))}整", new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 13), Brushes.Black, new Rectangle(290, 490 , 600, 0));
                g.DrawString($"¥{decimal.Round(decimal.Parse((hjje + hjse).ToString()), 2)}", new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 13), Brushes.Black, new Rectangle(840, 495, 600, 0));
                g.DrawString($"{ model.skr?.Trim()}", new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 13), Brushes.Black, new Rectangle(100, 640, 200, 0));
                g.DrawString($"{model.fhr?.Trim()}", new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 13), Brushes.Black, new Rectangle(370, 640, 200, 0));
                g.DrawString($"{model.kpr?.Trim()}", new Font(ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly, 13), Brushes.Black, new Rectangle(630, 640, 200, 0));
                g.Save();
                g.Dispose(); // libgdiplus crashes finalizing a Graphics after its bitmap
                // The finished bitmap is kept for PrintDoc_PrintPage, which runs during
                // printDoc.Print().
                Img=bitmap;

                PrintDocument printDoc = new PrintDocument();
                printDoc.PrintPage += new PrintPageEventHandler(PrintDoc_PrintPage);
                
                // Auto prints straight to the configured invoice printer name without showing a
                // dialog.
                if (Auto)
                {
                    printDoc.PrinterSettings.PrinterName = ModelDataParameter.BaseDataSetup.PrintSetup.InvoicePrintName;
                    printDoc.Print();
                    
                }
                else
                {
                    PrintDialog printDlg = new PrintDialog { Document = printDoc };
                    // Cancelling the dialog prints nothing and still reaches the success result
                    // below.
                    if (printDlg.ShowDialog() == DialogResult.OK)
                    {
                        printDoc.Print();
                    }
                }
            }
            catch(Exception ex)
            {
                return new ResultData<bool>() { Success = false, Message = ex.Message };
            }
            return new ResultData<bool>() { Success = true, Message = $"成功" };
        }

        /// <summary>
        /// Draws up to seven item rows: num starts at 270 and grows by 30 before each row, giving Y
        /// 300 through 480. An eighth row would reach 510, past the 500 limit, so the method
        /// returns there.
        /// </summary>
        private void SetMx()
        {
            
            int num = 270;
            for (int i = 0; i < model.zbmx.Count(); i++)
            {
                num += 30;
                if (num > 500)
                {
                    return;
                }
                // Each of the eight columns picks its text here and takes its cell from
                // GetRectangle with the same index.
                for (int ii = 0; ii < 8; ii++)
                {
                    var str = "";
                    switch (ii)
                    {
                        case 0:
                            str = model.zbmx[i].spmc;
                            break;
                        case 1:
                            str = model.zbmx[i].ggxh;
                            break;
                        case 2:
                            str = model.zbmx[i].dw;
                            break;
                        case 3:
                            // Quantity loses its fraction only when it is a whole number, via
                            // FormatDecimalToString.
                            str =FormatDecimalToString(model.zbmx[i].spsl);
                            break;
                        case 4:
                           
                            // Unit price is parsed from text and rounded to ten decimal places.
                            str = decimal.Round(decimal.Parse(model.zbmx[i].spdj.ToString()), 10).ToString();
                            break;
                        case 5:
                            str = decimal.Round(decimal.Parse(model.zbmx[i].je.ToString()), 2).ToString();
                            break;
                        case 6:
                            // Tax rate is stored as a fraction: 0.13 rounds to 0.13, times 100
                            // gives 13, shown as "13%", and the int cast truncates any remainder.
                            str =((int)( decimal.Round(decimal.Parse(model.zbmx[i].sl.ToString()), 2)*100)).ToString()+"%";
                            break;
                        case 7:
                            str = decimal.Round(decimal.Parse(model.zbmx[i].se.ToString()), 2).ToString();
                            break;
                    }
                    Rectangle rectangle = GetRectangle(ii, num);
                    g.DrawString(str?.Trim(), GetFontForRectangle(str?.Trim(), rectangle), Brushes.Black, rectangle, stringFormat);

                }
            }

        }

        /// <summary>
        /// Parses the text as a decimal and prints whole values without a fraction. For example,
        /// "2.000" gives "2", while "2.50" keeps its scale and gives "2.50".
        /// </summary>
        public static string FormatDecimalToString(string values)
        {
            decimal value=decimal.Parse(values);
            if (value == Math.Floor(value))
            {
                return ((int)value).ToString();
            }
            else
            {
                return value.ToString();
            }
        }


        /// <summary>
        /// Formats the number with a custom pattern that interleaves digits with literal letters
        /// and uses the regex to drop unneeded zeros and letters. Each remaining character then
        /// maps to a Chinese character through its offset from '-' in the lookup string.
        /// </summary>
        public static string ConvertToChinese(decimal number)
        {
           
            return Regex.Replace(Regex.Replace(number.ToString("#L#E#D#C#K#E#D#C#J#E#D#C#I#E#D#C#H#E#D#C#G#E#D#C#F#E#D#C#.0B0A"),
                "((?<=-|^)[^1-9]*)|((?'z'0)[0A-E]*((?=[1-9])|(?'-z'(?=[F-L\\.]|$))))|((?'b'[F-L])(?'z'0)[0A-L]*((?=[1-9])|(?'-z'(?=[\\.]|$))))", "${b}${z}"),
                ".", m => "负圆空零壹贰叁肆伍陆柒捌玖空空空空空空空分角拾佰仟万亿兆京垓秭穰"[m.Value[0] - '-'].ToString());


        }

        /// <summary>
        /// Column cells for the item table, indexed like the switch in SetMx, with any other index
        /// yielding an empty rectangle.
        /// </summary>
        private System.Drawing.Rectangle GetRectangle(int index,int Y)
        {
            switch (index)
            {
                case 0: return new Rectangle(0, Y, 240, 30);
                case 1: return new Rectangle(270, Y, 130, 30);
                case 2: return new Rectangle(410, Y, 50, 30);
                case 3: return new Rectangle(470, Y, 100, 30);
                case 4: return new Rectangle(580, Y, 100, 30);
                case 5: return new Rectangle(680, Y, 140, 30);
                case 6: return new Rectangle(840, Y, 50, 30);
                case 7: return new Rectangle(900, Y, 130, 30);
                default: return new System.Drawing.Rectangle(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// 根据长度自动换行
        /// </summary>
        public void SetStr(Graphics g, List<string> strlist, System.Drawing.Rectangle rectangle, int num)
        {
            // The rectangle is a copy, so moving Y here does not affect the caller. Each line is
            // drawn one step below the previous, starting one step below the given Y.
            foreach (var strs in strlist)
            {
                rectangle.Y += num;
                g.DrawString(strs?.Trim(), GetFontForRectangle(strs, rectangle), Brushes.Black, rectangle);
            }


        }

        /// <summary>
        /// Binary search over pixel sizes 13 to 15 for the largest font whose measured text fits
        /// the rectangle. If 14 fits, 15 is tried and the result is 15 when it fits, else 14. If 13
        /// also fails, maxSize ends at 12 and that size is returned unmeasured.
        /// </summary>
        public static Font GetFontForRectangle(string text, Rectangle rectangle)
        {
            int minSize = 13, maxSize = 15;
            string fontFamily = ModelDataParameter.BaseDataSetup.PrintSetup.PrintFimaly;
            // A 1x1 scratch bitmap supplies a Graphics used only for measuring.
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                while (minSize <= maxSize)
                {
                    int midSize = (minSize + maxSize) / 2;
                    Font tempFont = new Font(fontFamily, midSize, FontStyle.Regular, GraphicsUnit.Pixel);
                    SizeF tempSize = g.MeasureString(text, tempFont);

                    if (tempSize.Width <= rectangle.Width && tempSize.Height <= rectangle.Height)
                    {
                        minSize = midSize + 1;
                    }
                    else
                    {
                        maxSize = midSize - 1;
                    }

                    tempFont.Dispose();
                }
            }
            return new Font(fontFamily, maxSize, FontStyle.Regular, GraphicsUnit.Pixel);
        }
        private void PrintDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Scales the 1101 by 777 bitmap by about 0.75 into 826 by 583 page units, keeping its
            // aspect ratio.
            System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(0, 0, 826, 583);
            e.Graphics.DrawImage(Img, rectangle);
        }
    }
}
