/*
 * Static UI helpers on the partial UtilUI class cover five areas: copying a folder with Windows
 * shell dialogs, running SQLite statements built from caller-supplied SQL fragments, drawing text
 * into WPF bitmaps, paging arithmetic with printer lookup and printing, and planar and GPS
 * distances. The methods share no state, and each SQL call opens and closes its own connection
 * from the given connection string. Most methods wrap their work in try/catch, log the exception
 * type, message and stack trace through LogUtil.AddLog, and return false, null, -1 or an empty
 * result instead of throwing. CheckAvailablePrinter disposes the PrintQueue it is given, so run
 * any other work on that queue before calling it.
 */
using LanvoRix;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Printing;
using System.Runtime.Versioning;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Brush = System.Windows.Media.Brush;
using Pen = System.Windows.Media.Pen;
using Point = System.Windows.Point;
using FlowDirection = System.Windows.FlowDirection;
using Brushes = System.Windows.Media.Brushes;
using PrintDialog = System.Windows.Controls.PrintDialog;

namespace FensaTia
{
    public static partial class UtilUI
    {
        #region 폴더 복사
        /// <summary>
        /// 주어진 폴더를 다른 폴더로 복사한다.
        /// </summary>
        /// <param name="sourceFolder">복사할 대상 폴더의 이름</param>
        /// <param name="destFolder">복사될 위치의 폴더 이름</param>
        /// <returns>true/false</returns>
        public static bool CopyFolderWithUi(string sourceFolder, string destFolder)
        {
            try
            {
                // A null, empty or whitespace-only source is rejected before any file-system call,
                // so the caller gets false and an ERROR log line, not an exception.
                if (string.IsNullOrWhiteSpace(sourceFolder)) // "" == sourceFolder
                {
                    LogUtil.AddLog(log: "SRC Folder is NULL", LogType.ERROR);
                    return false;
                }
                if (Directory.Exists(sourceFolder) == false)
                {
                    LogUtil.AddLog(log: "SRC Folder Not EXISTS: " + sourceFolder, LogType.ERROR);
                    return false;
                }
                // A missing destination is created up front, including any missing parent folders.
                // A null destFolder makes CreateDirectory throw, and the catch below turns that
                // into false.
                if (Directory.Exists(destFolder) == false)
                {
                    Directory.CreateDirectory(destFolder);
                }

                // With AllDialogs the shell shows its progress and overwrite-confirmation dialogs.
                // If the user cancels, CopyDirectory throws OperationCanceledException by default,
                // which the catch below reports as false.
                Microsoft.VisualBasic.FileIO.FileSystem.CopyDirectory(sourceDirectoryName: sourceFolder, destinationDirectoryName: destFolder,
                    showUI: Microsoft.VisualBasic.FileIO.UIOption.AllDialogs);
                // True means CopyDirectory returned without throwing, including the case where the
                // user chose to skip individual files in the dialogs.
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return false;
            }
        }
        #endregion

        #region SQL
        #region INSERT
        /// <summary>
        /// The statement is built by pasting table, columns and vals straight into the SQL text, so
        /// every value in vals must already be quoted and formatted as an SQLite literal. A
        /// non-null query replaces the built statement, and the other text arguments are then
        /// ignored.
        /// </summary>
        public static bool SqlInsert(string dbConnString, string table, string columns, string vals, bool multiRows = false, string? query = null)
        {
            try
            {
                int affectedRowNum = -1;
                using (var conn = new SQLiteConnection(dbConnString))
                {
                    // The connection is opened before the statement text is chosen, so a bad
                    // connection string fails here and returns false even when query is supplied.
                    conn.Open();
                    if (query == null)
                    {
                        // With multiRows, vals is inserted unwrapped and must carry its own
                        // groups, e.g. "(1,'a'),(2,'b')" gives VALUES (1,'a'),(2,'b'). Otherwise
                        // "1,'a'" is wrapped into VALUES (1,'a').
                        if (multiRows)
                        {
                            query = $"INSERT INTO {table} ({columns}) VALUES {vals}";
                        }
                        else
                        {
                            query = $"INSERT INTO {table} ({columns}) VALUES ({vals})";
                        }
                    }
                    // ExecuteNonQuery returns the number of rows changed. The using block closes
                    // the connection as soon as this returns.
                    affectedRowNum = new SQLiteCommand(query, conn).ExecuteNonQuery();
                }
                LogUtil.AddLog(log: $"Affected Row Count: {affectedRowNum}", LogType.INFO);
                // Success depends only on the statement running without an exception. A statement
                // that changes 0 rows still returns true, and the count goes only to the INFO log.
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return false;
            }
        } // public static bool SqlInsert(string dbConnString, string table, string columns, string vals, bool multiRows = false, string? query = null)

        /// <summary>
        /// This is the same flow as SqlInsert, but with SQLite's INSERT OR REPLACE. When a row
        /// would break a PRIMARY KEY or UNIQUE constraint, SQLite deletes the conflicting row and
        /// inserts the new one.
        /// </summary>
        public static bool SqlInsertOrReplace(string dbConnString, string table, string columns, string vals, bool multiRows = false, string? query = null)
        {
            try
            {
                int affectedRowNum = -1;
                using (var conn = new SQLiteConnection(dbConnString))
                {
                    conn.Open();
                    if (query == null)
                    {
                        if (multiRows)
                        {
                            // vals follows the same shape as SqlInsert: pre-grouped for multiRows,
                            // a bare comma list otherwise.
                            query = $"INSERT OR REPLACE INTO {table} ({columns}) VALUES {vals}";
                        }
                        else
                        {
                            query = $"INSERT OR REPLACE INTO {table} ({columns}) VALUES ({vals})";
                        }
                    }
                    affectedRowNum = new SQLiteCommand(query, conn).ExecuteNonQuery();
                }
                LogUtil.AddLog(log: $"Affected Row Count: {affectedRowNum}", LogType.INFO);
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return false;
            }
        } // public static bool SqlInsertOrReplace(string dbConnString, string table, string columns, string vals, bool multiRows = false, string? query = null)
        #endregion // INSERT

        #region UPDATE
        /// <summary>
        /// columns is the whole SET clause, e.g. "name='x', qty=3", and pred is the WHERE body
        /// without the keyword. A non-null query bypasses both.
        /// </summary>
        public static bool SqlUpdate(string dbConnString, string table, string columns, string? pred = null, string? query = null)
        {
            try
            {
                int affectedRowNum = -1;
                using (var conn = new SQLiteConnection(dbConnString))
                {
                    conn.Open();
                    if (query == null)
                    {
                        // With no predicate the UPDATE has no WHERE clause, so every row in the
                        // table receives the SET values.
                        if (pred == null)
                        {
                            query = "UPDATE " + table + " SET " + columns;
                        }
                        else
                        {
                            query = $"UPDATE {table} SET {columns} WHERE {pred}";
                        }
                    }
                    affectedRowNum = new SQLiteCommand(query, conn).ExecuteNonQuery();
                }
                LogUtil.AddLog(log: $"Affected Row Count: {affectedRowNum}", LogType.INFO);
                // True is returned even when pred matched nothing. Only the logged affected-row
                // count shows whether any row changed.
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return false;
            }
        }
        #endregion // UPDATE

        #region DELETE
        /// <summary>
        /// pred is the WHERE body without the keyword. A non-null query is executed as given, and
        /// the table and pred arguments are then ignored.
        /// </summary>
        public static bool SqlDelete(string dbConnString, string table, string? pred = null, string? query = null)
        {
            try
            {
                int affectedRowNum = -1;
                using (var conn = new SQLiteConnection(dbConnString))
                {
                    conn.Open();
                    if (query == null)
                    {
                        // A null pred produces "DELETE FROM table" with no condition, which
                        // removes every row. An empty string is not null, so it falls through to
                        // the WHERE branch instead.
                        if (pred == null)
                        {
                            query = "DELETE FROM " + table;
                        }
                        else
                        {
                            query = "DELETE FROM " + table + " WHERE " + pred;
                        }
                    }
                    affectedRowNum = new SQLiteCommand(query, conn).ExecuteNonQuery();
                }
                LogUtil.AddLog(log: $"Affected Row Count: {affectedRowNum}", LogType.INFO);
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return false;
            }
        } // public bool SqlDelete ... pred에 해당하는 행을 삭제하는 함수
        #endregion // DELETE

        #region SELECT
        #region Between
        /// <summary>
        /// Rows whose predCol lies between begin and end are selected. BETWEEN includes both ends.
        /// On success the method returns a DataSet, which may hold zero rows; only a failure
        /// returns null.
        /// </summary>
        public static DataSet? SqlSelectBetween(string dbConnString, string table, string columns, string predCol, string orderCols = null, bool isDescending = true,
            DateTime? begin = null, DateTime? end = null, string? query = null)
        {
            try
            {
                DataSet output = new DataSet();
                // Missing bounds widen the range. A null begin becomes DateTime.MinValue, written
                // as '0001-01-01 00:00:00.000', and a null end becomes the current local time.
                begin = begin ?? DateTime.MinValue;
                end = end ?? DateTime.Now;
                if (query == null)
                {
                    // orderCols acts only as a switch here. Its text never enters the query, and
                    // any non-null value sorts by predCol in the direction set by isDescending.
                    if (orderCols == null)
                    {
                        // The bounds are written as quoted text in yyyy-MM-dd HH:mm:ss.fff form.
                        // SQLite compares them against the column values by its own type rules, so
                        // the filter follows date order only when predCol is stored as text in
                        // this same layout.
                        query = $"SELECT {columns} FROM {table} WHERE {predCol} BETWEEN '{begin:yyyy-MM-dd HH:mm:ss.fff}' AND '{end:yyyy-MM-dd HH:mm:ss.fff}'";
                    }
                    else if (isDescending)
                    {
                        query = $"SELECT {columns} FROM {table} WHERE {predCol} BETWEEN '{begin:yyyy-MM-dd HH:mm:ss.fff}' AND '{end:yyyy-MM-dd HH:mm:ss.fff}' ORDER BY {predCol} DESC";
                    }
                    else
                    {
                        query = $"SELECT {columns} FROM {table} WHERE {predCol} BETWEEN '{begin:yyyy-MM-dd HH:mm:ss.fff}' AND '{end:yyyy-MM-dd HH:mm:ss.fff}' ORDER BY {predCol} ASC";
                    }
                }

                // The adapter receives only the connection string, and Fill opens and closes its
                // own connection around the query.
                SQLiteDataAdapter ad = new SQLiteDataAdapter(query, dbConnString);
                // Fill adds one DataTable per result set, so a single SELECT gives
                // output.Tables[0], named "Table".
                ad.Fill(output);
                return output;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        } // select <columns> from <table> where PRED between <begin> and <end> order by PRED like %KEYWORD% desc/asc
        #endregion

        #region Normal
        /// <summary>
        /// This is a general SELECT with a caller-written WHERE body. Unlike SqlSelectBetween, a
        /// non-null orderCols is placed into ORDER BY as given, e.g. "date, id" with isDescending
        /// applies DESC only to the last column listed.
        /// </summary>
        public static DataSet? SqlSelect(string dbConnString, string table, string columns, string pred, string orderCols = null, bool isDescending = true,
            string query = null)
        {
            try
            {
                DataSet output = new DataSet();
                if (query == null)
                {
                    // pred is always wrapped in WHERE when the query is built here, so a caller
                    // wanting every row must pass a true condition or use SqlSelectAll.
                    if (orderCols == null)
                    {
                        query = $"SELECT {columns} FROM {table} WHERE {pred}";
                    }
                    else if (isDescending)
                    {
                        query = $"SELECT {columns} FROM {table} WHERE {pred} ORDER BY {orderCols} DESC";
                    }
                    else
                    {
                        query = $"SELECT {columns} FROM {table} WHERE {pred} ORDER BY {orderCols} ASC";
                    }
                }

                SQLiteDataAdapter ad = new SQLiteDataAdapter(query, dbConnString);
                ad.Fill(output);
                return output;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        } // select <columns> from <table> where <pred> order by <pred>/<orderCols> desc/asc
        /// <summary>
        /// Every column of every row is returned. There is no query override, so the statement is
        /// always built from table and orderCols.
        /// </summary>
        public static DataSet? SqlSelectAll(string dbConnString, string table, string orderCols = null, bool isDescending = true)
        {
            try
            {
                DataSet output = new DataSet();
                string query;
                // orderCols is pasted verbatim, so it may name several columns. The trailing DESC
                // or ASC binds only to the last one.
                if (orderCols == null)
                {
                    query = $"SELECT * FROM {table}";
                }
                else if (isDescending)
                {
                    query = $"SELECT * FROM {table} ORDER BY {orderCols} DESC";
                }
                else
                {
                    query = $"SELECT * FROM {table} ORDER BY {orderCols} ASC";
                }
                SQLiteDataAdapter ad = new SQLiteDataAdapter(query, dbConnString);
                ad.Fill(output);
                return output;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        } // select * from <table> order by pred desc
        /// <summary>
        /// This behaves like SqlSelectAll with a required WHERE body. An empty pred produces
        /// "WHERE" with nothing after it, which fails to parse and returns null.
        /// </summary>
        public static DataSet? SqlSelectAllWhere(string dbConnString, string table, string pred, string orderCols = null, bool isDescending = true)
        {
            try
            {
                DataSet output = new DataSet();
                string query;
                if (orderCols == null)
                {
                    query = $"SELECT * FROM {table} WHERE {pred}";
                }
                else if (isDescending)
                {
                    query = $"SELECT * FROM {table} WHERE {pred} ORDER BY {orderCols} DESC";
                }
                else
                {
                    query = $"SELECT * FROM {table} WHERE {pred} ORDER BY {orderCols} ASC";
                }
                SQLiteDataAdapter ad = new SQLiteDataAdapter(query, dbConnString);
                ad.Fill(output);
                return output;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        } // select * from <table where <PRED> order by pred desc
        #endregion
        #endregion  // SELECT
        #endregion // SQL

        #region Draw
        /// <summary>
        /// The FormattedText is measured and drawn with the current culture, left-to-right, ideal
        /// formatting mode and a pixels-per-dip of 1.0. The helpers below use it to size bitmaps. A
        /// failure returns null, so callers must check the result.
        /// </summary>
        public static FormattedText GetFormattedText(string txt, Typeface typeface, double fontSize, Brush foreground, bool wrap = false, double maxTxtWidth = 0.0)
        {
            try
            {
                FormattedText ft = new FormattedText(txt, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, foreground,
                    null, TextFormattingMode.Ideal, 1.0);
                ft.Trimming = TextTrimming.CharacterEllipsis; // 1줄을 넘어가면 "..." 표시함
                // With wrap, text is limited to one line of maxTxtWidth, and the CharacterEllipsis
                // trimming set above cuts anything longer. Without wrap there is no width limit,
                // so the trimming never applies.
                if (wrap)
                {
                    ft.MaxTextWidth = maxTxtWidth;
                    ft.MaxLineCount = 1;
                }
                return ft;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        } // public static FormattedText GetFormattedText(string txt, Typeface typeface, double fontSize, Brush foreground, bool wrap = false, double maxTxtWidth = 0.0)
        /// <summary>
        /// This overload fixes the foreground to black and otherwise defers to the full overload,
        /// including its null-on-failure result.
        /// </summary>
        public static FormattedText GetFormattedText(string txt, Typeface typeface, double fontSize, bool wrap = false, double maxTxtWidth = 0.0)
        {
            try
            {
                return GetFormattedText(txt, typeface, fontSize, Brushes.Black, wrap, maxTxtWidth);
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        }
        /// <summary>
        /// Renders a single line of text onto a background rectangle with an optional border. The
        /// bitmap is sized to the measured text plus the pen thickness and margins. Returns null
        /// when the text could not be formatted or rendering fails.
        /// </summary>
        public static RenderTargetBitmap RenderTextOnBitmap(string text, Brush bgBrush, Pen rectPen, Brush txtBrush, Thickness margin,
            double dpiX = 96.0, double dpiY = 96.0, string fontName = "Arial", double emSize = 46.0, TextAlignment txtAlign = TextAlignment.Center)
        {
            try
            {
                Typeface tf = new Typeface(fontName);
                FormattedText ft = GetFormattedText(text, tf, emSize, txtBrush);
                // GetFormattedText returns null on failure. In that case the method skips drawing
                // and returns null.
                if (ft != null)
                {
                    ft.TextAlignment = txtAlign;

                    // 외곽선 및 마진 포함 크기
                    double width = ft.Width - ft.OverhangLeading;
                    // Width removes OverhangLeading, while height is the full line height
                    // including line spacing.
                    double height = ft.Height;
                    Point origin = new Point(0, 0);

                    // 텍스트 정렬 방식에 따른 origin.X 재조정
                    if (txtAlign == TextAlignment.Center)
                    {
                        // With no MaxTextWidth set, FormattedText places Center and Right aligned
                        // text relative to the origin X. Shifting the origin by half or all of the
                        // width keeps the text inside the bitmap, e.g. width 100 gives origin.X 50
                        // for Center.
                        origin.X = width / 2.0;
                    }
                    else if (txtAlign == TextAlignment.Right)
                    {
                        origin.X = width;
                    }

                    // 보더 포함한 값으로 재조정
                    if (rectPen != null)
                    {
                        // The pen adds one full thickness to each dimension, which is half a
                        // thickness on each side.
                        width += rectPen.Thickness;
                        height += rectPen.Thickness;

                        // Pen의 Thickness만큼 보더 내부에 그려지기 때문에 justify해줌
                        origin.X += rectPen.Thickness / 2.0;
                        origin.Y += rectPen.Thickness / 2.0;
                    }

                    // 마진 추가
                    width += margin.Left + margin.Right;
                    height += margin.Top + margin.Bottom;
                    // Worked example: text 100 by 50, Center, pen 2, margin 5 on every side.
                    // Origin.X becomes 50, then 51 after the pen and 56 after the margin. Origin.Y
                    // becomes 1, then 6. Width becomes 102, then 112, and height becomes 52, then
                    // 62.
                    origin.X += margin.Left;
                    origin.Y += margin.Top;

                    // Truncating width+1 makes sure a fractional size is never cut short, e.g.
                    // 112.4 gives 113 pixels.
                    int bitmapWidth = (int)(width + 1);
                    int bitmapHeight = (int)(height + 1);

                    // 그림 그리기
                    DrawingVisual dv = new DrawingVisual();
                    using (DrawingContext dc = dv.RenderOpen())
                    {
                        // The rectangle covers the whole bitmap, so bgBrush fills every pixel, and
                        // the border is drawn before the text so the text paints on top.
                        dc.DrawRectangle(bgBrush, rectPen, new Rect(0, 0, bitmapWidth, bitmapHeight));
                        dc.DrawText(ft, origin);
                    }

                    // Pbgra32 keeps alpha, so a transparent bgBrush leaves transparent pixels
                    // outside the glyphs. The dpi values only tag the bitmap's physical size; its
                    // pixel size stays bitmapWidth by bitmapHeight.
                    RenderTargetBitmap rtBitmap = new RenderTargetBitmap(bitmapWidth, bitmapHeight, dpiX, dpiY, PixelFormats.Pbgra32);
                    rtBitmap.Render(dv);
                    return rtBitmap;
                }
                return null;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        } // public static RenderTargetBitmap RenderTextOnBitmap(...)
        #endregion

        #region 인쇄 관련
        #region Paging 관련
        /// <summary>
        /// Computes how many data rows fit on a page. Each row takes lineHeight times wrapLineNum,
        /// marginV is removed from both top and bottom, and header and footer rows are subtracted
        /// afterwards.
        /// </summary>
        public static int CalcRowsPerPage(double pageHeight, double lineHeight, int headerRowCount = 0, int footerRowCount = 0, double marginV = 0.0, int wrapLineNum = 1)
        {
            int calcRows = -1;
            try
            {
                // The cast truncates toward zero, e.g. pageHeight 1000, marginV 50, lineHeight 20,
                // wrapLineNum 2 gives 900 / 40 = 22.5, which becomes 22.
                calcRows = (int)((pageHeight - marginV * 2) / (lineHeight * wrapLineNum));
                // Header, Footer는 라인 수싱

                calcRows -= (headerRowCount + footerRowCount);

                return calcRows;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return calcRows;
            }
        }
        /// <summary>
        /// Rounds the page count up so a partial last page counts as a page. -1 is only returned
        /// from the catch.
        /// </summary>
        public static int CalcPageCount(int totalItemsCount, int rowsPerPage)
        {
            int pageNum = -1;
            try
            {
                // The division is done in double before Ceiling, e.g. 45 items at 20 rows gives
                // 2.25, which becomes 3. Zero items gives 0 pages.
                pageNum = (int)(Math.Ceiling((double)totalItemsCount / rowsPerPage));
                return pageNum;

            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return pageNum;
            }
        }
        #endregion

        /// <summary>
        /// Lists the local machine's queues first, then the shared and connected queues from a
        /// PrintServer, in that order. A search with FirstOrDefault therefore checks local entries
        /// before network ones.
        /// </summary>
        public static IEnumerable<PrintQueue> GetAllPrinters()
        {
            List<PrintQueue> printerList = new List<PrintQueue>();
            try
            {
                List<PrintQueue> printerListLocal = new LocalPrintServer().GetPrintQueues().ToList();
                List<PrintQueue> printerListNetwork =
                    new PrintServer().GetPrintQueues(new EnumeratedPrintQueueTypes[] {
                    EnumeratedPrintQueueTypes.Shared,
                    EnumeratedPrintQueueTypes.Connections
                        }).ToList();
                // Both lists are fully fetched before anything is added, so a failure in either
                // enumeration returns an empty list, never a partial one.
                printerList.AddRange(printerListLocal);
                printerList.AddRange(printerListNetwork);
                return printerList;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return printerList;
            }
        }
        /// <summary>
        /// Returns null for a blank name. Otherwise it returns the queue whose FullName matches
        /// printerName exactly, using a case-sensitive ordinal comparison, or the default print
        /// queue when no name matches.
        /// </summary>
        public static PrintQueue GetCurrentPrinter(string printerName)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(printerName))
                {
                    return null;
                }
                // An unknown name does not fail. The default printer is returned instead, so
                // callers cannot tell a match from a fallback by the result alone.
                return GetAllPrinters().FirstOrDefault(c => c.FullName.Equals(printerName)) ??
                    LocalPrintServer.GetDefaultPrintQueue();
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return null;
            }
        }
        /// <summary>
        /// An empty string means the queue passed every check. Otherwise a user-facing message
        /// names the first missing piece of printer information, checked in this order: imageable
        /// area, default print ticket, page media size.
        /// </summary>
        public static string CheckAvailablePrinter(PrintQueue que)
        {
            if (que is null)
            {
                return "프린터 정보를 가져올 수 없습니다. 다른 프린터를 선택하세요.";
            }
            try
            {
                // The using block disposes que when the checks finish, whether they pass, return
                // early or throw. The caller's PrintQueue must not be used after this call.
                using (que)
                {
                    if (que.GetPrintCapabilities().PageImageableArea == null)
                    {
                        return "프린터 출력 범위 정보를 가져올 수 없습니다. 다른 프린터를 선택하세요.";
                    }
                    if (que.DefaultPrintTicket is null)
                    {
                        return "프린터 티켓 정보를 가져올 수 없습니다. 다른 프린터를 선택하세요.";
                    }
                    if (que.DefaultPrintTicket.PageMediaSize is null)
                    {
                        return "프린터 출력물 크기 정보를 가져올 수 없습니다. 다른 프린터를 선택하세요.";
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return "프린터 정보를 가져올 수 없습니다. 다른 프린터를 선택하세요.";                
            }
        }
        /// <summary>
        /// Builds display labels from the printer's capabilities. Two-sided support is detected
        /// only through TwoSidedLongEdge. A null printer or a capability query that throws gives an
        /// empty sequence.
        /// </summary>
        public static IEnumerable<string> GetPrinterInfo(PrintQueue printer)
        {
            try
            {
                PrintCapabilities pc = printer.GetPrintCapabilities();
                List<string> infoLis = new List<string>();
                if (pc.DuplexingCapability.Contains(Duplexing.OneSided))
                {
                    infoLis.Add("단면");
                }
                if (pc.DuplexingCapability.Contains(Duplexing.TwoSidedLongEdge))
                {
                    infoLis.Add("양면");
                }
                // Monochrome and grayscale are reported as alternatives, so grayscale is listed
                // only when monochrome is absent. Color is checked independently and can appear
                // alongside either.
                if (pc.OutputColorCapability.Contains(OutputColor.Monochrome))
                {
                    infoLis.Add("흑백");
                }
                else if (pc.OutputColorCapability.Contains(OutputColor.Grayscale))
                {
                    infoLis.Add("회색조");
                }
                if (pc.OutputColorCapability.Contains(OutputColor.Color))
                {
                    infoLis.Add("컬러");
                }
                return infoLis ?? Enumerable.Empty<string>();
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return Enumerable.Empty<string>();
            }
        }
        /// <summary>
        /// Shows the print dialog and prints either a paginated document or a Visual. Returns true
        /// whenever nothing throws, including when the user cancels the dialog or pagenatorSrc is
        /// null.
        /// </summary>
        public static bool PrintData(IDocumentPaginatorSource pagenatorSrc, Visual visual = null, bool targetIsDoc = true)
        {
            try
            {
                PrintDialog printDialog = new PrintDialog();
                if (printDialog.ShowDialog() == true)
                {
                    // In document mode the visual argument is ignored. A null paginator source
                    // prints nothing and only logs an INFO line.
                    if (targetIsDoc)
                    {
                        if (pagenatorSrc != null)
                        {
                            DocumentPaginator paginator = pagenatorSrc.DocumentPaginator;
                            printDialog.PrintDocument(paginator, "Print Doc");
                        }
                        else
                        {
                            LogUtil.AddLog(log: "pagenatorSrc is NULL. Nothing to Print", LogType.INFO);
                        }
                    }
                    else // Visual 그림을 인쇄하는 경우
                    {
                        Run run = new Run("This is a test of the printing functionality in the Windows Presentation Foundation.");

                        TextBlock txtBlock = new TextBlock();
                        txtBlock.Inlines.Add(run);
                        txtBlock.Margin = new Thickness(15);
                        txtBlock.TextWrapping = TextWrapping.Wrap;
                        txtBlock.LayoutTransform = new ScaleTransform(5.0, 5.0);

                        // The printable area is in device-independent units of 1/96 inch, as
                        // reported by the dialog for the chosen printer and ticket.
                        LogUtil.AddLog(log: $"PrintableAreaWidth={printDialog.PrintableAreaWidth}, PrintableAreaHeight={printDialog.PrintableAreaHeight}",
                            LogType.INFO);

                        // When no visual is supplied, a sample page is drawn instead. It shows
                        // blue text near the middle and a rectangle inset by the margin on every
                        // side.
                        if (visual == null)
                        {
                            // 테스트를 위해 텍스트 중앙과 테두리 생성
                            DrawingVisual visualBase = new DrawingVisual();
                            using (DrawingContext dc = visualBase.RenderOpen())
                            {
                                FormattedText ft = new FormattedText(run.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                    new Typeface("Arial"), 20.0, Brushes.Blue, null, TextFormattingMode.Ideal, 1.0);
                                // Capping the text at half the printable width makes it wrap onto
                                // several lines, so ft.Height grows with the number of wrapped
                                // lines.
                                ft.MaxTextWidth = printDialog.PrintableAreaWidth / 2.0;

                                System.Windows.Size sz = new System.Windows.Size(ft.Width, ft.Height);
                                double margin = 24.0;
                                // draw text at the middle
                                Point pt = new Point((printDialog.PrintableAreaWidth - sz.Width) / 2.0 - margin, (printDialog.PrintableAreaHeight - sz.Height) / 2.0 - margin);
                                dc.DrawText(ft, pt);

                                // margin 영역 표시
                                dc.DrawRectangle(null, new Pen(Brushes.Black, 1.0),
                                    new Rect(margin, margin, printDialog.PrintableAreaWidth - margin * 2.0, printDialog.PrintableAreaHeight - margin * 2.0));
                            }
                            visual = visualBase;
                        }

                        // PrintVisual sends the visual at its own coordinates without scaling or
                        // pagination, so anything beyond the printable area is clipped.
                        printDialog.PrintVisual(visual, "Print Visual");
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return false;
            }
        }
        #endregion

        #region 가상 키보드 관련
        public static void CheckKeyboardExists()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }
        public static void VirtualKeyboardToggle()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogUtil.AddLog(log: "" + $"{ex.GetType()}\r\n{ex.Message}\r\n{ex.StackTrace}", LogType.ERROR);
                return;
            }
        }
        #endregion

        #region Utils
        /// <summary>
        /// Straight-line distance between two points, e.g. (0,0) and (3,4) gives 5.
        /// </summary>
        public static double GetDistance(Point a, Point b)
        {
            return Math.Sqrt(Math.Pow(a.X - b.X, 2) + Math.Pow(a.Y - b.Y, 2));
        }
        #region GPS
        /// <summary>
        /// 두 GPS 좌표 간의 거리(km)를 구한다.
        /// </summary>
        /// <param name="lat1">1 Latitude</param>
        /// <param name="lon1">1 Longitude</param>
        /// <param name="lat2">2 Latitude</param>
        /// <param name="lon2">2 Longitude</param>
        /// <returns></returns>
        public static double Distance(double lat1, double lon1, double lat2, double lon2)
        {
            // The spherical law of cosines gives the central angle between the two points. Only
            // the longitude difference matters for the east-west term.
            double theta = lon1 - lon2;
            double dist =
                Math.Acos(Math.Min(1.0, Math.Max(-1.0,
                    Math.Sin(Util.DegreeToRadian(lat1)) * Math.Sin(Util.DegreeToRadian(lat2)) +
                    Math.Cos(Util.DegreeToRadian(lat1)) * Math.Cos(Util.DegreeToRadian(lat2)) * Math.Cos(Util.DegreeToRadian(theta))
                    )));

            dist = Util.RadianToDegree(dist);
            // One arc-minute of a great circle is one nautical mile, so degrees times 60 gives
            // nautical miles, and 1.1515 converts those to statute miles. A RadianToDegree result
            // of 1 gives 69.09 miles.
            dist = dist * 60 * 1.1515;

            // Statute miles become kilometres here, so the 69.09 miles from above become about
            // 111.19 km.
            dist = dist * 1.609344;

            return dist; // km 리턴
        }
        /// <summary>
        /// 🌀 Lerp (Linear Interpolation) : 선형 보간
        /// 두 벡터(2차원) 사이 선형 보간 하는 함수(Points A and B, t는 0~1 사이 실수)
        /// t가 0이면 A, t가 0.25이면 25% 만큼의 AB에 해당하는 점, t가 0.5면 AB 중점, t가 0.75이면 75% 만큼의 AB에 해당하는 점, t가 1이면 B
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        static Point Lerp(Point a, Point b, double t)
        {
            // Each coordinate moves the fraction t along the segment, e.g. a (0,0), b (10,20), t
            // 0.25 gives (2.5, 5). A t outside 0 to 1 extends the point beyond a or b on the same
            // line.
            double x = a.X + (b.X - a.X) * t;
            double y = a.Y + (b.Y - a.Y) * t;
            return new Point(x, y);
        }

        #endregion // GPS
        #endregion
    }
}
