/*
 * Moves tabular data between Excel files, WinForms grids and DataTables using NPOI. Every export
 * writes the .xls format through HSSFWorkbook. A DataTable becomes a header row plus text cells.
 * Invoice and order lists become stacked blocks whose headers are reflected property names and
 * whose cells are filled through GetValueByFieldName. ExcelUtility.ExcelToDataTable reads the
 * first sheet of an .xls or .xlsx file back into a DataTable. DataGridViewToTable copies the
 * visible grid columns into a DataTable and reports which column holds the Fpqqlsh field.
 */
using System.IO;
using System.Data;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ZalleTorModel;
using System.Reflection;

namespace ElsaVik
{
    public class NpoiHelper
    {
        /// <summary>
        /// datatable导出Excel  调用的时候 后缀名加.xls 即可将datatable 导出Excel
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="txtPath">导出路径</param>
        /// <returns></returns>
        public static bool DataTableToExcel(DataTable dt, string txtPath)
        {
            // Stays false unless a workbook is actually written to disk.
            bool FInnerSurcess = false;

            //HSSFWorkbook 是操作Excel2003以前（包括2003）的版本，扩展名是.xls；
            //XSSFWorkbook 是操作Excel2007的版本，扩展名是.xlsx。
            IWorkbook workbook = null;
            FileStream fs = null;
            IRow row = null;
            ISheet sheet = null;
            try
            {
                // A null or empty table skips writing entirely. In that case the success message
                // box below still appears, and false is returned.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // HSSFWorkbook produces the .xls format whatever extension txtPath has.
                    workbook = new HSSFWorkbook();
                    sheet = workbook.CreateSheet("Sheet0");

                    int rowCount = dt.Rows.Count;
                    int columnCount = dt.Columns.Count;

                    //创建列标题
                    row = sheet.CreateRow(0);
                    for (int j = 0; j < columnCount; j++)
                    {
                        // Row 0 holds the DataTable column names.
                        row.CreateCell(j).SetCellValue(dt.Columns[j].ColumnName);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        // Data rows are shifted down one to sit under the header, so table row 0
                        // becomes sheet row 1.
                        row = sheet.CreateRow(i + 1);
                        for (int j = 0; j < columnCount; j++)
                        {
                            // Every value is written as text via ToString, so numbers and dates
                            // lose their Excel types, and DBNull becomes an empty string.
                            row.CreateCell(j).SetCellValue(dt.Rows[i][j].ToString());
                        }
                    }

                    // File.Create replaces any existing file at txtPath.
                    using (fs = File.Create(txtPath))

                    {
                        workbook.Write(fs);
                        FInnerSurcess = true;
                    }
                }
                MessageBox.Show("导出成功");
                return FInnerSurcess;
            }
            catch (Exception)
            {
                // An exception returns false without showing the message box.
                if (fs != null)
                {
                    fs.Close();
                }
                return false;
            }
        }

        /// <summary>
        /// datatable导出Excel  调用的时候 后缀名加.xls 即可将datatable 导出Excel
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="txtPath">导出路径</param>
        /// <returns></returns>
        public static bool DataTableToExcel(DataTable dt, string txtPath, string LSHName)
        {
            bool FInnerSurcess = false;

            //HSSFWorkbook 是操作Excel2003以前（包括2003）的版本，扩展名是.xls；
            //XSSFWorkbook 是操作Excel2007的版本，扩展名是.xlsx。
            IWorkbook workbook = null;
            FileStream fs = null;
            IRow row = null;
            ISheet sheet = null;
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    workbook = new HSSFWorkbook();
                    sheet = workbook.CreateSheet("Sheet0");
                    int rowCount = dt.Rows.Count;
                    // The loops run to one past the table's column count and skip that last index,
                    // so the cells written are exactly the table's columns.
                    int columnCount = dt.Columns.Count + 1;

                    //创建列标题
                    row = sheet.CreateRow(0);
                    for (int j = 0; j < columnCount; j++)
                    {
                        if (j != columnCount - 1)
                        {
                            row.CreateCell(j).SetCellValue(dt.Columns[j].ColumnName);
                        }
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        row = sheet.CreateRow(i + 1);
                        for (int j = 0; j < columnCount; j++)
                        {
                            if (j != columnCount - 1)
                            {
                                row.CreateCell(j).SetCellValue(dt.Rows[i][j].ToString());
                            }
                        }
                    }
                    using (fs = File.Create(txtPath))

                    {
                        workbook.Write(fs);
                        FInnerSurcess = true;
                    }
                }
                MessageBox.Show("导出成功");
                return FInnerSurcess;
            }
            catch (Exception)
            {
                if (fs != null)
                {
                    fs.Close();
                }
                return false;
            }
        }
        /// <summary>
        /// Looks only at the first data row. It returns the name of the first column whose value
        /// starts with "LSH" followed by 'L' or 'F'; for example, a cell "LSHF123" in column "No"
        /// returns "No". Returns null for a null or empty table, and an empty string when no column
        /// matches.
        /// </summary>
        public static string GetLSHName(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow dr = dt.Rows[0];
            foreach (DataColumn column in dt.Columns)
            {
                string str = dr[column].ToString();
                if (str.StartsWith("LSH"))
                {
                    // A value of exactly "LSH" has no fourth character, so str[3] throws here.
                    if (str[3] == 'L' || str[3] == 'F')
                    {
                        return column.ColumnName;
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Writes one block per DCmodel. Each block has a header row (客户名称, 发票类型, then the property
        /// names of the first order detail), one row per detail, and a blank row. Only items whose
        /// detail lookup succeeds with at least one detail produce output. An empty list returns
        /// false with no file. There is no try/catch, so failures reach the caller.
        /// </summary>
        public static bool DataToExcel2(List<DCmodel> DataList, string txtPath)
        {
            //HSSFWorkbook 是操作Excel2003以前（包括2003）的版本，扩展名是.xls；
            //XSSFWorkbook 是操作Excel2007的版本，扩展名是.xlsx。
            IWorkbook workbook = null;
            FileStream fs = null;
            IRow row = null;
            ISheet sheet = null;
            ICell cell = null;
            int rowindex = 0;
            if (DataList.Count == 0)
            {
                return false;
            }
            workbook = new HSSFWorkbook();
            sheet = workbook.CreateSheet("已开发票信息");
            row = sheet.CreateRow(rowindex);
            foreach (var item in DataList)
            {
                string lsh = item.fpqqlsh;
                string khmc = item.khmx;
                string kplx = item.KPLX;
                // Details are fetched by item.fpqqlsh through
                // BllOrderPretreatment.CacheOrderPretreatmentDetail.
                var result = new BllOrderPretreatment().CacheOrderPretreatmentDetail(lsh);
                if (result.Success)
                {
                    TableOrderPretreatmentMt modelOrder = result.DataModel;
                    if (modelOrder.OrderDt.Count > 0)
                    {
                        // The column layout comes from the first detail. Every detail in the list
                        // is read against these property names.
                        PropertyInfo[] CellValue = GetPropertyCount(modelOrder.OrderDt[0]);
                        //列名行
                        row = sheet.CreateRow(rowindex);

                        cell = row.CreateCell(0);
                        cell.SetCellValue("客户名称");
                        cell = row.CreateCell(1);
                        cell.SetCellValue("发票类型");
                        // Property columns start at index 2, after the two fixed columns, which is
                        // why the name is read at i - 2.
                        for (int i = 2; i < CellValue.Length + 2; i++)
                        {
                            cell = row.CreateCell(i);
                            cell.SetCellValue(CellValue[i - 2].Name);
                        }

                        rowindex++;

                        // The lambda writes to the captured row, cell and rowindex, so advancing
                        // rowindex inside it also moves the outer write position.
                        modelOrder.OrderDt.ForEach((x) =>
                        {
                            row = sheet.CreateRow(rowindex);

                            cell = row.CreateCell(0);
                            cell.SetCellValue(khmc);
                            cell = row.CreateCell(1);
                            cell.SetCellValue(kplx);
                            for (int i = 2; i < CellValue.Length + 2; i++)
                            {
                                cell = row.CreateCell(i);
                                cell.SetCellValue(GetValueByFieldName(x, CellValue[i - 2].Name));
                            }

                            rowindex++;
                        });
                        // Leaves one empty row between blocks. With a header at row 0 and two
                        // details at rows 1 and 2, rowindex is 3 after the lambda, and the next
                        // block starts at row 4.
                        rowindex++;
                    }
                }
            }

            using (fs = File.Create(txtPath))
            {
                workbook.Write(fs);
            }
            return true;
        }

        /// <summary>
        /// For each invoice, writes its own properties as a header row, a value row and a blank
        /// row. It then writes its OrderDt block and its OrderRt block, each with a header taken
        /// from its first element, one row per element, and a blank row after. Example: invoice
        /// header at row 0, values at 1, blank at 2, OrderDt header at 3, two details at 4 and 5,
        /// blank at 6, and the OrderRt header at 7.
        /// </summary>
        public static bool DataToExcel(List<ModelOrderInvoice> DataList, string txtPath)
        {
            //HSSFWorkbook 是操作Excel2003以前（包括2003）的版本，扩展名是.xls；
            //XSSFWorkbook 是操作Excel2007的版本，扩展名是.xlsx。
            IWorkbook workbook = null;
            FileStream fs = null;
            IRow row = null;
            ISheet sheet = null;
            ICell cell = null;
            int rowindex = 0;
            // An empty list returns false without creating a file. A null list throws here.
            if (DataList.Count == 0)
            {
                return false;
            }
            workbook = new HSSFWorkbook();
            sheet = workbook.CreateSheet("已开发票信息");
            foreach (var item in DataList)
            {
                string lsh = item.Fpqqlsh;
                // The header names come from the invoice's own type, so every invoice repeats the
                // same header row.
                PropertyInfo[] CellValue = GetPropertyCount(item);
                //列名行
                row = sheet.CreateRow(rowindex);
                for (int i = 0; i < CellValue.Length; i++)
                {
                    cell = row.CreateCell(i);
                    cell.SetCellValue(CellValue[i].Name);
                }
                rowindex++;

                row = sheet.CreateRow(rowindex);
                for (int i = 0; i < CellValue.Length; i++)
                {
                    cell = row.CreateCell(i);
                    cell.SetCellValue(GetValueByFieldName(item, CellValue[i].Name));
                }
                rowindex++;
                rowindex++;

                // A failed detail lookup does not stop the export; that invoice simply gets no
                // OrderDt or OrderRt block.
                var result = new BllOrderPretreatment().CacheOrderPretreatmentDetail(lsh);
                if (result.Success)
                {
                    TableOrderPretreatmentMt modelOrder = result.DataModel;
                    if (modelOrder.OrderDt.Count > 0)
                    {
                        CellValue = GetPropertyCount(modelOrder.OrderDt[0]);
                        //列名行
                        row = sheet.CreateRow(rowindex);
                        for (int i = 0; i < CellValue.Length; i++)
                        {
                            cell = row.CreateCell(i);
                            cell.SetCellValue(CellValue[i].Name);
                        }
                        rowindex++;

                        modelOrder.OrderDt.ForEach((x) =>
                        {
                            row = sheet.CreateRow(rowindex);
                            for (int i = 0; i < CellValue.Length; i++)
                            {
                                cell = row.CreateCell(i);
                                cell.SetCellValue(GetValueByFieldName(x, CellValue[i].Name));
                            }
                            rowindex++;
                        });
                        rowindex++;
                    }

                    // OrderRt is checked separately from OrderDt, so either block can appear
                    // without the other.
                    if (modelOrder.OrderRt.Count > 0)
                    {
                        CellValue = GetPropertyCount(modelOrder.OrderRt[0]);
                        //列名行
                        row = sheet.CreateRow(rowindex);
                        for (int i = 0; i < CellValue.Length; i++)
                        {
                            cell = row.CreateCell(i);
                            cell.SetCellValue(CellValue[i].Name);
                        }
                        rowindex++;

                        modelOrder.OrderRt.ForEach((x) =>
                        {
                            row = sheet.CreateRow(rowindex);
                            for (int i = 0; i < CellValue.Length; i++)
                            {
                                cell = row.CreateCell(i);
                                cell.SetCellValue(GetValueByFieldName(x, CellValue[i].Name));
                            }
                            rowindex++;
                        });
                        rowindex++;
                    }
                }
            }

            // The file is written once, after every block is built, and File.Create replaces any
            // existing file.
            using (fs = File.Create(txtPath))
            {
                workbook.Write(fs);
            }
            return true;
        }

        /// <summary>
        /// Reads a public property by name via reflection. A null value gives an empty string. A
        /// missing property gives the field name followed by a marker text instead of throwing, so
        /// the cell is still filled. A null obj throws.
        /// </summary>
        public static string GetValueByFieldName(object obj, string fieldName)
        {
            PropertyInfo pi = obj.GetType().GetProperty(fieldName);
            if (pi != null)
            {
                if (pi.GetValue(obj) != null)
                {
                    return pi.GetValue(obj).ToString();
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return fieldName + "字段未找到对应值";
            }
        }

        private static PropertyInfo[] GetPropertyCount(object obj)
        {
            // The public properties come back in the order reflection reports them, and that order
            // sets the column order of the exported blocks.
            return obj.GetType().GetProperties();
        }

        public class ExcelUtility
        {   /// <summary>
            /// 将excel文档转换为datatable
            /// </summary>
            /// <param name="filePath">excel文档路径</param>
            /// <param name="isColumnName">第一行是否是列名</param>
            /// <returns>返回datatable</returns>
            public static DataTable ExcelToDataTable(string filePath, bool isColumnName)
            {
                DataTable dataTable = null;
                FileStream fs = null;
                DataColumn column = null;
                DataRow dataRow = null;
                IWorkbook workbook = null;
                ISheet sheet = null;
                IRow row = null;
                ICell cell = null;
                int startRow = 0;
                try
                {
                    // The workbook type is chosen from the path. ".xlsx" is tested first because
                    // every ".xlsx" path also contains ".xls". A path with neither, or with the
                    // extension at index 0, leaves workbook null, and the method returns null.
                    using (fs = File.OpenRead(filePath))
                    {
                        // 2007版本
                        if (filePath.IndexOf(".xlsx") > 0)
                            workbook = new XSSFWorkbook(fs);
                        // 2003版本
                        else if (filePath.IndexOf(".xls") > 0)
                            workbook = new HSSFWorkbook(fs);
                        if (workbook != null)
                        {
                            sheet = workbook.GetSheetAt(0);//读取第一个sheet，当然也可以循环读取每个sheet
                            dataTable = new DataTable();
                            if (sheet != null)
                            {
                                // LastRowNum is the zero-based index of the last row, which is why
                                // the fill loop below uses <=. A value of 0 means the sheet has at
                                // most one row, and a table with no columns or rows is returned.
                                int rowCount = sheet.LastRowNum;//总行数
                                if (rowCount > 0)
                                {
                                    IRow firstRow = sheet.GetRow(0);//第一行
                                    // LastCellNum is one past the last cell index, which is why
                                    // the column loops use <.
                                    int cellCount = firstRow.LastCellNum;//列数
                                    // Maps each DataTable column to its sheet cell index, so a
                                    // skipped empty header cell does not shift the columns after
                                    // it.
                                    List<int> columnCells = new List<int>();

                                    //构建datatable的列
                                    if (isColumnName)
                                    {
                                        startRow = 1;//如果第一行是列名，则从第二行开始读取
                                        for (int i = firstRow.FirstCellNum; i < cellCount; ++i)
                                        {
                                            cell = firstRow.GetCell(i);
                                            if (cell != null)
                                            {
                                                if (cell.ToString() != null)
                                                {
                                                    // A repeated header text makes Columns.Add throw,
                                                    // and that ends in the null return below.
                                                    column = new DataColumn(cell.ToString());
                                                    dataTable.Columns.Add(column);
                                                    columnCells.Add(i);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Generated names follow the sheet index: if the first row
                                        // starts at cell 2, the first column is named "column3".
                                        for (int i = firstRow.FirstCellNum; i < cellCount; ++i)
                                        {
                                            column = new DataColumn("column" + (i + 1));
                                            dataTable.Columns.Add(column);
                                            columnCells.Add(i);
                                        }
                                    }

                                    //填充行
                                    for (int i = startRow; i <= rowCount; ++i)
                                    {
                                        row = sheet.GetRow(i);
                                        // Missing rows are skipped rather than added as blank
                                        // rows.
                                        if (row == null) continue;

                                        dataRow = dataTable.NewRow();
                                        for (int j = 0; j < columnCells.Count; ++j)
                                        {
                                            // Data rows are read at the first row's cell
                                            // positions, so cells beyond that layout are ignored.
                                            cell = row.GetCell(columnCells[j]);
                                            if (cell == null)
                                            {
                                                dataRow[j] = "";
                                            }
                                            else
                                            {
                                                // Cell types other than blank, numeric and string,
                                                // such as formula or boolean, are not assigned, so
                                                // those fields keep the new row's default value.
                                                switch (cell.CellType)
                                                {
                                                    case CellType.Blank:
                                                        dataRow[j] = "";
                                                        break;
                                                    case CellType.Numeric:
                                                        // Numeric cells with one of the listed format
                                                        // indexes are read as DateTime; all other numeric
                                                        // cells are read as double.
                                                        short format = cell.CellStyle.DataFormat;
                                                        //对时间格式（2015.12.5、2015/12/5、2015-12-5等）的处理
                                                        if (format == 14 || format == 31 || format == 57 || format == 58)
                                                            dataRow[j] = cell.DateCellValue;
                                                        else
                                                            dataRow[j] = cell.NumericCellValue;
                                                        break;
                                                    case CellType.String:
                                                        dataRow[j] = cell.StringCellValue;
                                                        break;
                                                }
                                            }
                                        }
                                        dataTable.Rows.Add(dataRow);
                                    }
                                }
                            }
                        }
                    }
                    return dataTable;
                }
                catch (Exception)
                {
                    // Any failure closes the stream and returns null. This includes an unreadable
                    // file, a missing first row, or duplicate header names.
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Copies only the visible grid columns, using their header text as column names. LSHName
        /// receives the DataTable name of the column bound to Fpqqlsh, or stays empty if no such
        /// column is visible.
        /// </summary>
        public static DataTable DataGridViewToTable(DataGridView dgv,out string LSHName)
        {
            LSHName = "";
            DataTable dt = new DataTable();

            for (int count = 0; count < dgv.Columns.Count; count++)
            {
                if (dgv.Columns[count].Visible)
                {
                    //防止自定义模板时录入的列名重复
                    if (dt.Columns.Contains(dgv.Columns[count].HeaderText.ToString()))
                    {
                        // A repeated header gets its grid column index appended; for example, a
                        // second "Amount" at index 5 becomes "Amount5".
                        dt.Columns.Add(dgv.Columns[count].HeaderText.ToString() + count);
                    }
                    else
                    {
                        dt.Columns.Add(dgv.Columns[count].HeaderText.ToString());
                    }
                    if (dgv.Columns[count].DataPropertyName == "Fpqqlsh")
                    {
                        // The name is read back from dt, so a renamed duplicate is reported under
                        // its new name.
                        LSHName = dt.Columns[dt.Columns.Count - 1].ColumnName;
                    }
                }
            }
            for (int count = 0; count < dgv.Rows.Count; count++)
            {
                DataRow dr = dt.NewRow();
                // count1 is the DataTable column index and advances only for visible grid columns,
                // while countsub walks every grid column.
                int count1 = 0;
                for (int countsub = 0; countsub < dgv.Columns.Count; countsub++)
                {
                    if (dgv.Columns[countsub].Visible)
                    {
                        // Null cell values become empty strings; all other values are stored as
                        // their ToString text.
                        if (dgv.Rows[count].Cells[countsub].Value != null)
                            dr[count1] = dgv.Rows[count].Cells[countsub].Value.ToString();
                        else
                            dr[count1] = "";
                        count1++;
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }
    }
}
