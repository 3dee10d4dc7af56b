/*
 * A progress bar that paints itself: the themed track first, then a chunk whose width is
 * proportional to Value over Maximum. On top it draws either the percentage or CustomText,
 * centered in Brush.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElsaVik
{
    /// <summary>
    /// 自定义ProgressBar控件
    /// </summary>
    public class UserProgressBar : ProgressBar
    {
        /// <summary>
        /// 显示样式
        /// </summary>
        public ProgressBarDisplayText DisplayStyle { get; set; }
        /// <summary>
        /// 自定义样式下需要显示的文字
        /// </summary>
        public string CustomText { get; set; }
        /// <summary>
        /// 文字颜色
        /// </summary>
        public Brush Brush { get; set; } = Brushes.Blue;
        public UserProgressBar()
        {
            // UserPaint together with AllPaintingInWmPaint routes all drawing through OnPaint
            // instead of the native control.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }



        protected override void OnPaint(PaintEventArgs e)
        {

            Rectangle rec = this.ClientRectangle;
            Graphics g = e.Graphics;
            ProgressBarRenderer.DrawHorizontalBar(g, rec);
            // Chunks are drawn 3 pixels inside the border on each side.
            rec.Inflate(-3, -3);
            //要写的字符
            string writeStr = "";
            if (this.Value > 0)
            {
                // Fill width is Value/Maximum of the inner width: 40 of 100 on a 200-wide inner
                // area gives 80.
                Rectangle clip = new Rectangle(rec.X, rec.Y, (int)Math.Round(((float)Value / this.Maximum) * rec.Width), rec.Height);
                ProgressBarRenderer.DrawHorizontalChunks(g, clip);

            }

            // Percentage shows Value itself with "%", which matches the fill only when Maximum is
            // 100.
            writeStr = DisplayStyle == ProgressBarDisplayText.Percentage ? Value.ToString() + "%" : CustomText;
            using (Font fontGrey = new Font(FontFamily.GenericSerif, 10))
            {

                SizeF s = g.MeasureString(writeStr, fontGrey);
                Point p = new Point(Convert.ToInt32(this.Width / 2 - s.Width / 2), Convert.ToInt32(this.Height / 2 - s.Height / 2));
                g.DrawString(writeStr, fontGrey, this.Brush, p);
            }


        }
    }
}
