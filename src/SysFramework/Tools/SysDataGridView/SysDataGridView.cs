/*
 * Shows a DataTable in a grid running in virtual mode. SetVirtualDataSource caches the table,
 * turns on VirtualMode and sets RowCount. The grid then pulls each visible cell through
 * CellValueNeeded, matching grid row and column indexes to the cached table's indexes. A click on
 * a checkbox column flips the stored boolean and repaints the grid. Header cells get a painted
 * gradient. Page counters are worked out from the DataSource row count and PagingSize. Most
 * methods wrap their work in try blocks that discard any exception.
 */
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System;

namespace SysFramework.Tools.SysDataGridView
{
    public class SysDataGridView : DataGridView
    {
        /// <summary>
        /// Page state: m_TotalPage and m_RecordCount are recomputed by the scroll and wheel
        /// handlers, and m_CurrentPage is a zero-based counter that those handlers advance.
        /// </summary>
        private int m_TotalPage;
        private int m_CurrentPage;
        private int m_RecordCount;
        private DataTable m_PageTable;
        /// <summary>
        /// The cached table that every cell read and checkbox toggle indexes by position, so its
        /// column order must match the grid's column order.
        /// </summary>
        public DataTable m_dtCacheSource;
        /// <summary>
        /// Divisor for the page count; it is 0 until set, and in that case the page arithmetic
        /// throws and the handlers' catch blocks swallow it.
        /// </summary>
        private int m_PagingSize;
        public int PagingSize
        {
            get { return m_PagingSize; }
            set {
                  m_PagingSize = value;
                }
        }

        public SysDataGridView()
        {
            m_TotalPage = 0;
            m_CurrentPage = 0;
            m_RecordCount = 0;
            m_PageTable = null;
            m_dtCacheSource = null;
            m_PagingSize = 0;
            // Runs once per instance, so each event handler is subscribed exactly once.
            SetGridProperties();
        }

        public void ClearSysGridView()
        {
            try
            {
                // Clears only the rows, so the table keeps its columns. With no table cached, the
                // null reference is swallowed and the grid is left as it was.
                m_dtCacheSource.Rows.Clear();
                UpdateSysGridView();
            }
            catch (Exception)
            {
            }
            
        }
        
        public void SetVirtualDataSource(DataTable p_objDataTable)
        {
            try
            {
            m_dtCacheSource = p_objDataTable;
                    // Without virtual mode the grid raises no CellValueNeeded.
                    this.VirtualMode = true;
                    // Must follow setting VirtualMode, so that RowCount makes the grid request
                    // values for exactly that many rows.
                    UpdateSysGridView();
            }
            catch
            {
                
             }        
        }
        /// <summary>
        /// The grid does not watch the table, so call this after adding or removing rows in
        /// m_dtCacheSource to keep RowCount in step. A null table yields 0 rows.
        /// </summary>
        public void UpdateSysGridView()
        {
            try
            {
                if (m_dtCacheSource != null && m_dtCacheSource.Rows != null)
                    this.RowCount = m_dtCacheSource.Rows.Count;
                else
                    this.RowCount = 0;
            }
            catch (Exception)
            {
                this.RowCount = 0;
            }
        }
        public void SetPageControlData(ref DataTable p_objRecordTable, int p_intPagingSize, string p_strFolderName)
        {

            try
            {
                initGrid();
                // m_TotalPage still holds whatever the scroll handlers last computed, so the reset
                // to the first page only happens after a count above 1.
                if (m_TotalPage > 1)
                {
                    m_CurrentPage = 0;
                }
            }
            catch (Exception)
            {
            }
        }

        private void SetGridProperties()
        {
            try
            {
                this.GridColor = System.Drawing.Color.Orange;
                this.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
                this.ReadOnly = true;
                this.RowHeadersVisible = false;
                this.Dock = DockStyle.Fill;
                this.BackgroundColor = System.Drawing.Color.White;
                // Header visual styles are off so that the AliceBlue header back colour set below
                // takes effect.
                this.EnableHeadersVisualStyles = false;
                this.AllowUserToResizeRows = false;
                this.AllowUserToAddRows = false;

                this.AllowUserToDeleteRows = false;
                this.RowHeadersVisible = false;
                this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
                this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                this.ColumnHeadersDefaultCellStyle.BackColor = Color.AliceBlue;
                
                this.CellPainting += new DataGridViewCellPaintingEventHandler(SysDataGridView_CellPainting);
                this.CellClick +=new DataGridViewCellEventHandler(SysDataGridView_CellClick);
                this.CellValueNeeded +=new DataGridViewCellValueEventHandler(SysDataGridView_CellValueNeeded);

            }
            catch (Exception)
            {
            }
        }

        private void SysDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Exact type comparison, so columns derived from DataGridViewCheckBoxColumn are
                // not toggled.
                if (this.Columns[e.ColumnIndex].GetType() == typeof(DataGridViewCheckBoxColumn))
                {
                    // A DBNull cell makes Convert.ToBoolean throw, and a header click gives row
                    // index -1. Both are swallowed and nothing is toggled.
                    Boolean value = Convert.ToBoolean(m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex]);
                    m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex] = !value;
                    // Repainting makes the grid call CellValueNeeded again, so it shows the
                    // flipped value.
                    this.Refresh();
                }
            }
            catch
            {
            }
        }
        public void SysDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            try
            {
                // If the indexes fall outside the table, the exception is swallowed and e.Value
                // stays as supplied, so the cell shows empty.
                object value = m_dtCacheSource.Rows[e.RowIndex][e.ColumnIndex];
                e.Value = value;
            }
            catch (Exception)
            {
            }
        }

        private void SysDataGridView_MouseWheel(object sender, MouseEventArgs e)
        {
            try
            {
                int i = e.Delta;
                if (this.DataSource != null)
                {
                    DataTable objDT = (DataTable)DataSource;
                    // A negative Delta means the wheel turned toward the user, which is a scroll
                    // down.
                    if (i < 0)
                    {
                        m_RecordCount = objDT.Rows.Count;
                        // Ceiling division: 25 rows with PagingSize 10 give 25 % 10 = 5, so 25 /
                        // 10 + 1 = 3 pages, while 20 rows give exactly 2.
                        if (m_RecordCount % m_PagingSize == 0)
                            m_TotalPage = objDT.Rows.Count / m_PagingSize;
                        else
                            m_TotalPage = objDT.Rows.Count / m_PagingSize + 1;

                        // The counter grows on every downward notch, but initGrid runs only while
                        // it has not passed the last page.
                        m_CurrentPage++;
                        if (m_CurrentPage <= m_TotalPage)
                        {
                            initGrid();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void SysDataGridView_Scroll(object sender, ScrollEventArgs e)
        {
            try
            {
                // Reacts only to single-line steps downward, such as the scroll bar's down arrow.
                if (e.Type == ScrollEventType.SmallIncrement && this.DataSource != null)
                {
                    DataTable dtPage = (DataTable)this.DataSource;
                    m_CurrentPage ++;
                    m_RecordCount = dtPage.Rows.Count;
                    if (m_RecordCount % m_PagingSize == 0)
                        m_TotalPage = dtPage.Rows.Count / m_PagingSize;
                    else
                        m_TotalPage = dtPage.Rows.Count / m_PagingSize + 1;
                    if (m_CurrentPage <= m_TotalPage)
                    {
                        initGrid();
                    }
                }      
            }
            catch
            {
            }
        }

        public void initGrid()
        {
        }

        private void SysDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
          
            try{
              // A negative row index marks header cells: column headers and the top-left corner.
              if (e.RowIndex < 0)
                {
                    System.Drawing.Brush b = new LinearGradientBrush(e.CellBounds, Color.White, Color.FromArgb( 190,218, 255), LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(b, e.CellBounds);
                    b.Dispose();
                    // Over the gradient, only content and border are painted. Handled stops the
                    // default painting, which would otherwise cover the gradient with the flat
                    // background.
                    e.Paint(e.CellBounds, DataGridViewPaintParts.ContentForeground |
                                          DataGridViewPaintParts.Border);
                    e.Handled = true;
                 }
            }
            catch (Exception)
            {
            }
        }
    }
}
