/*
 * Reads a binary .xls workbook through NPOI's HSSF classes into a DataTable of strings. The first
 * stored row of the chosen sheet supplies the column names, and every later row becomes one
 * DataRow. Cell text goes through GetCellValueToString, which trims it and doubles single quotes.
 * GetCellValue instead returns a typed value per cell type: booleans, error codes, non-negative
 * numbers, dates or text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

using System.Windows.Forms;
using System.Data;
using Com.EVMEFEN.Common;

namespace Com.NORDADOR.Global
{       
    public class ImpExcel
    {     
        /// <summary>
        /// Excel 取得数据集 取得第一个SHEET的数据集
        /// </summary>
        public DataTable ExcelToDataTable(string filePath)
        {
            // Sheet index 0 is the first sheet in the workbook.
            return ExcelToDataTable(0, filePath);
        }

        /// <summary>
        /// Excel 取得数据集 取得第sheetIndex个SHEET的数据集
        /// </summary>
        public DataTable ExcelToDataTable(int sheetIndex, string filePath)
        {
            DataTable dt = new DataTable("tbl");
            // The file is opened read-only, and the using block closes it even if parsing throws.
            using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                HSSFWorkbook hssfworkbook = new HSSFWorkbook(stream);
                HSSFSheet sheet = (HSSFSheet)hssfworkbook.GetSheetAt(sheetIndex);
                // The enumerator yields only rows stored in the file, so blank rows in the sheet
                // produce no DataRow.
                System.Collections.IEnumerator rows = sheet.GetRowEnumerator();

                // A sheet without rows gives an empty table.
                if (!rows.MoveNext()) return dt;
                HSSFRow headerRow = (HSSFRow)rows.Current;
                int end = 0;
                int i = 0;
                // LastCellNum is one past the last cell index, so it serves as the column count;
                // header cells in A to D give 4. Data cells beyond this width are ignored.
                end = headerRow.LastCellNum;
                for (i = 0; i < end; i++)
                {
                    // An empty header gets DataTable's default column name. A repeated header text
                    // makes Columns.Add throw a DuplicateNameException.
                    dt.Columns.Add(GetCellValueToString(headerRow.GetCell(i)), typeof(String));
                }

                while (rows.MoveNext())
                {
                    HSSFRow row = (HSSFRow)rows.Current;
                    DataRow dr = dt.NewRow();
                    for (i = 0; i < end; i++)
                    {
                        // GetCell returns null for a missing cell, which is stored as "".
                        dr[i] = GetCellValueToString(row.GetCell(i));
                    }
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// 取得Cell的值（已作遍历，以免出现错误）
        /// </summary>
        private string GetCellValueToString(NPOI.SS.UserModel.ICell cell)
        {
            string val = "";
            if (cell != null)
            {
                // ToString is used for every cell type. Each single quote is doubled, so O'Brien
                // becomes O''Brien.
                val = cell.ToString().Trim().Replace("'", "''");
            }
            return val;
        }

        /// <summary>
        /// 取得Cell的值（已作遍历，以免出现错误）
        /// </summary>
        private object GetCellValue(NPOI.SS.UserModel.ICell cell)
        {
            // A missing cell gives DBNull.Value, which a DataRow accepts in any column.
            object val = DBNull.Value;
            if (cell != null)
            {
                switch (cell.CellType)
                {
                    case NPOI.SS.UserModel.CellType.Blank:
                        val = cell.ToString().Trim().Replace("'", "''");
                        break;
                    case NPOI.SS.UserModel.CellType.Boolean:
                        // Boolean cells and error codes are returned as typed values rather than
                        // text.
                        val = cell.BooleanCellValue;
                        break;
                    case NPOI.SS.UserModel.CellType.Error:
                        val = cell.ErrorCellValue;
                        break;
                    case NPOI.SS.UserModel.CellType.Formula:
                        val = cell.ToString().Trim().Replace("'", "''");
                        break;
                    case NPOI.SS.UserModel.CellType.Numeric:
                        // Text that is a plain number such as "12.5", or that contains $, ￥,
                        // parentheses or commas, or that starts with a minus, is read as a number.
                        // Negative values become 0, so -3 gives 0.
                        System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex("^[0-9]*(\\.[0-9]+)?$");
                        string val2 = cell.ToString();
                        if (rx.IsMatch(val2) || val2.IndexOf('$') >= 0 || val2.IndexOf("￥") >= 0 || val2.IndexOf("-") == 0 || val2.IndexOf('(') >= 0 || val2.IndexOf(')') >= 0 || val2.IndexOf(',') >= 0)
                        {
                            val = cell.NumericCellValue < 0 ? 0 : cell.NumericCellValue;
                        }
                        else
                        {
                            try
                            {
                                // Any other numeric cell is tried as a date. If DateCellValue
                                // throws, the trimmed text with doubled quotes is kept.
                                val = cell.DateCellValue;
                            }
                            catch
                            {
                                val = cell.ToString().Trim().Replace("'", "''");
                            }
                        }
                        break;
                    case NPOI.SS.UserModel.CellType.String:
                        val = cell.StringCellValue.Trim().Replace("'", "''");
                        break;
                    case NPOI.SS.UserModel.CellType.Unknown:
                        val = cell.ToString().Trim().Replace("'", "''");
                        break;
                }
            }
            return val;
        }
    }
}
