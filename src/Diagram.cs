/*
 * Plots receive and send traffic as line charts on a WinForms panel, drawing into an off-screen
 * buffer and then copying it to the screen. InitBuffers must run first with at least two buffers,
 * because Add writes to buffers 0 and 1 and the axis text reads them. Add appends a sample pair
 * and marks the chart dirty. DrawGraph redraws the back buffer only when it is dirty, but copies
 * it to the screen on every call. Resize rebuilds the buffers and the back buffer when the panel
 * width changes, and drawing and hit-testing return early while it runs.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

namespace HostPing
{
    class Diagram
    {
        /// <summary>
        /// Number of samples DrawGraph walks along the x axis; Add sets it to the receive buffer's
        /// Count and Resize to one less than the copied Count.
        /// </summary>
        private long mCounter = 0;
        /// <summary>
        /// Sample buffers keyed 0 to n-1; findValue labels key 0 as receive and every other key as
        /// send.
        /// </summary>
        private Dictionary<int, NetBuffer> mBuffer;

        /// <summary>
        /// Panel size captured at construction; Resize falls back to it when the current width or
        /// height is zero.
        /// </summary>
        private int mInitHeight = 0;
        private int mInitWidth = 0;
        private int mHeight = 0;
        private int mWidth = 0;
        /// <summary>
        /// Scale maximum cached by the maxValue getter; DrawAxis prints this cached value, so its
        /// label shows whatever the last read of maxValue stored.
        /// </summary>
        private long mMaxValue = 1;
        /// <summary>
        /// Plot width between the side margins, and the capacity given to each new buffer; for a
        /// 330-pixel panel it is 330 - 2 * 10 = 310.
        /// </summary>
        private int mMaxWidth = 0;
        /// <summary>
        /// Margins in pixels around the plot area, set in the constructor: 10 left and right, 15
        /// top and bottom.
        /// </summary>
        private int mOffsetX = 0;
        private int mOffsetY = 0;
        private int mIntervall = 0;
        private long mMaxInterfaceSpeed = 0;
        private Panel mPanel = null;
        private Color[] mColor;
        /// <summary>
        /// Set while Resize runs; findValue, DrawGraph and DrawAxis return at once while it is set,
        /// so they never read buffers that are being replaced.
        /// </summary>
        private bool mIsResize = false;
        /// <summary>
        /// Dirty flag; Add and Resize set it, and DrawGraph clears it after it redraws the back
        /// buffer.
        /// </summary>
        private bool mRefresh = true;

        /// <summary>
        /// Shared buffered-graphics context and the back buffer allocated from it, both managed by
        /// SetGrafx.
        /// </summary>
        private BufferedGraphicsContext mContext;
        private BufferedGraphics mGrafx;

        #region Constructor

        /// <summary>
        /// No buffers are created here, so InitBuffers must follow before Add, DrawGraph or
        /// findValue use them; the back buffer is allocated at the panel's current display size.
        /// </summary>
        public Diagram(Panel panel, int intervall, long maxInterfaceSpeed)
        {
            mIntervall = intervall;
            mPanel = panel;
            mWidth = mInitWidth = mPanel.DisplayRectangle.Width;
            mHeight = mInitHeight = mPanel.DisplayRectangle.Height;
            mOffsetX = 10;
            mOffsetY = 15;
            mMaxWidth = mWidth - 2 * mOffsetX;
            mMaxInterfaceSpeed = maxInterfaceSpeed;
            mBuffer = new Dictionary<int, NetBuffer>();
            SetGrafx();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Pixels per unit of sample value, found by dividing the plot height by the current
        /// maximum. On a 230-pixel panel the plot is 230 - 30 = 200 pixels high, so a maximum of
        /// 1000 gives 0.2 and a sample of 500 stands 100 pixels above the baseline. maxValue is
        /// never below 1, so the division cannot be by zero.
        /// </summary>
        public float normalize
        {
            get { return Convert.ToSingle(mHeight - 2 * mOffsetY) / maxValue; }
        }

        /// <summary>
        /// Bottom-left corner of the plot, where both axes start.
        /// </summary>
        public Point origin
        {
            get { return new Point(mOffsetX, mHeight - mOffsetY); }
        }

        public long maxValue
        {
            get
            {
                // Recomputed on every read as the largest buffer maximum, with a floor of 1, and
                // stored in mMaxValue; a value assigned through the setter lasts only until the
                // next read.
                mMaxValue = 1;
                foreach(KeyValuePair<int, NetBuffer> item in mBuffer)
                    if (mMaxValue < item.Value.maxValue) mMaxValue = item.Value.maxValue;
                return mMaxValue;
            }
            set { mMaxValue = value; }
        }
        #endregion

        /// <summary>
        /// Creates buffers 0 to cBuffer-1, each sized to the plot width; the first eight get fixed
        /// colours and any further ones get black. Calling it again adds duplicate keys, which
        /// Dictionary.Add rejects with an ArgumentException.
        /// </summary>
        public void InitBuffers(int cBuffer)
        {
            mColor = new Color[cBuffer];
            for (int i = 0; i < cBuffer; i++)
            {
                mBuffer.Add(i, new NetBuffer(mMaxWidth, mIntervall, mMaxInterfaceSpeed));
                switch (i)
                {
                    case 0:
                        mColor[i] = Color.Red;
                        break;
                    case 1:
                        mColor[i] = Color.Yellow;
                        break;
                    case 2:
                        mColor[i] = Color.Blue;
                        break;
                    case 3:
                        mColor[i] = Color.Coral;
                        break;
                    case 4:
                        mColor[i] = Color.Cyan;
                        break;
                    case 5:
                        mColor[i] = Color.Green;
                        break;
                    case 6:
                        mColor[i] = Color.Magenta;
                        break;
                    case 7:
                        mColor[i] = Color.Orange;
                        break;
                    default:
                        mColor[i] = Color.Black;
                        break;
                }                
            }
        }

        /// <summary>
        /// For a given x/y coordinate this methode is looking for the nearest value
        /// and returns the value.
        /// </summary>
        /// <param name="x">x coordinate</param>
        /// <param name="y">y coordinate</param>
        /// <returns>Receive/Send String</returns>
        public string findValue(int x, int y)
        {
            // No lookup is made during a resize, because the buffers may be in the middle of being
            // replaced.
            if (mIsResize) return "";
            
            // For each buffer in key order, checks six columns, from three left of the pointer's
            // plot column to two right of it. Returns the first sample whose drawn height lies
            // within 2 pixels of the pointer; the i > 0 test skips column 0.
            for (int bufferIndex = 0; bufferIndex < mBuffer.Count; bufferIndex++)
                for (int i = x - mOffsetX - 3; i < x - mOffsetX + 3; i++)
                    if (i > 0 && i < mBuffer[bufferIndex].Count)
                    {
                        int point = Convert.ToInt32(mBuffer[bufferIndex].array[i] * normalize);
                        // Converts the screen y, which grows downwards, into a height above the
                        // baseline, so it matches how DrawGraph scales samples.
                        long yVal = mHeight - y - mOffsetY;
                        if (point + 2 >= yVal && point - 2 <= yVal)
                        {
                            long value = mBuffer[bufferIndex].array[i];
                            StringBuilder eRetVal = new StringBuilder();
                            // Units step at 1024 and use integer division, so a value of 5000
                            // becomes 5000 / 1024 = 4 and reads as "Receive 4 kByte" for buffer 0.
                            if (value < 1024)
                            {
                                eRetVal.AppendFormat(
                                    "{0} {1} Byte", 
                                    (bufferIndex == 0 ? "Receive" : "Send"), 
                                    value);
                            }
                            else
                            {
                                if (value < (1024 * 1024))
                                {
                                    eRetVal.AppendFormat(
                                        "{0} {1} kByte", 
                                        (bufferIndex == 0 ? "Receive" : "Send"),
                                        (value / 1024));
                                }
                                else
                                {
                                    eRetVal.AppendFormat(
                                        "{0} {1} MByte", 
                                        (bufferIndex == 0 ? "Receive" : "Send"),
                                        (value / (1024 * 1024)));
                                }
                            }
                            return eRetVal.ToString();
                        }
                    }
            return "";
        }


        /// <summary>
        /// Takes one receive sample and one send sample, and buffers 0 and 1 must exist. This
        /// method only marks the chart dirty; the next DrawGraph call does the redraw.
        /// </summary>
        public void Add(long receive, long send)
        {
            mBuffer[0].Add(receive);
            mBuffer[1].Add(send);
            mCounter = mBuffer[0].Count;
            mRefresh = true;
        }

        public void Resize()
        {
            int length = 0;
            bool isFilling = false;

            // Acts only when the panel width has changed; a change of height alone leaves the
            // chart and its buffers as they are.
            if ( mWidth == mPanel.DisplayRectangle.Width ) return;

            mIsResize = true;
            
            if (mWidth == 0) mWidth = mInitWidth;
            if (mHeight == 0) mHeight = mInitHeight;

            // Computed from the old width and counter; it is used only in the log message.
            isFilling = mWidth > mCounter;

            mWidth = mPanel.DisplayRectangle.Width;
            mHeight = mPanel.DisplayRectangle.Height;
            // The plot width, the back buffer and the buffers all follow the new panel size;
            // SetGrafx sizes itself from mWidth and mHeight, so it must run after they are
            // updated.
            mMaxWidth = mWidth - 2 * mOffsetX;
            SetGrafx();
            if (mBuffer != null)
            {
                Dictionary<int, NetBuffer> newBuf = new Dictionary<int, NetBuffer>();
                try
                {
                    for (int j = 0; j < mBuffer.Count; j++)
                    {
                        // Sized to the plot width between the axes, as in InitBuffers.
                        newBuf.Add(j, new NetBuffer(mMaxWidth, mIntervall, mMaxInterfaceSpeed));
                        length = mBuffer[j].array.Count;

                        // Samples are copied in their existing order; where the new width holds
                        // fewer, the new buffer keeps the newest ones.
                        for (int i = 0; i < length; i++)
                            newBuf[j].AddRaw(mBuffer[j].array[i]);
                    }
                    mBuffer = newBuf;
                    // Setting the counter one below the copied Count makes the next redraw draw
                    // one segment fewer than it would after an Add.
                    mCounter = mBuffer[0].Count - 1;
                    mRefresh = true;
                    using (Graphics g = mPanel.CreateGraphics()) DrawGraph(g);
                }
                catch (Exception ex)
                {
                    // The log context records how far the copy got, and finally still clears
                    // mIsResize so that drawing resumes after a failure.
                    Logger.Prepare(ex, string.Format("BufferCount={0}, mWidth={1}, length={2}, isFilling={3}", newBuf.Count, mWidth, length, isFilling));
                    Logger.Show(LoggerNotification.isConsole);
                }
                finally
                {
                    mIsResize = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the back buffer only when it is marked dirty, then always copies it to g, so a
        /// repaint without new data is just a copy.
        /// </summary>
        public void DrawGraph(Graphics g)
        {
            if ( mIsResize ) return;
            
            int y1, y2;
            Graphics gDiagram;
            try
            {
                if (mRefresh)
                {
                    y1 = 0;
                    y2 = 0;

                    gDiagram = mGrafx.Graphics;
                    DrawAxis(gDiagram);

                    float fak = normalize;
                    // Draws one segment for each pair of neighbouring samples in each buffer,
                    // shifting buffer j right by j pixels so overlapping series stay apart. Screen
                    // y is mHeight - mOffsetY minus the scaled value: at height 230 and scale 0.2,
                    // a sample of 1000 maps to 230 - 15 - 200 = 15, the top edge of the plot.
                    for (int x = 0; x < mCounter - 1; x++)
                    {
                        for (int j = 0; j < mBuffer.Count; j++)
                        {
                            y1 = Convert.ToInt32(mBuffer[j].array[x] * fak);
                            y2 = Convert.ToInt32(mBuffer[j].array[x + 1] * fak);
                            using (Pen pen = new Pen(mColor[j], 2))
                                gDiagram.DrawLine(
                                    pen,
                                    new Point(mOffsetX + 1 + x + j, mHeight - mOffsetY - y1),
                                    new Point(mOffsetX + 2 + x + j, mHeight - mOffsetY - y2));
                            y1 = y2;
                        }
                    }
                    mRefresh = false;
                }
                mGrafx.Render(g);
            }
            catch (Exception ex)
            {
                Logger.Prepare(ex, "");
                Logger.Show(LoggerNotification.isConsole);
            }
        }

        void DrawAxis(Graphics g)
        {
            if (mIsResize) return;

            try
            {
                // Filling the whole back buffer first erases the previous curves before the axes
                // are drawn.
                g.FillRectangle(
                    Brushes.AliceBlue,
                    new Rectangle(0, 0, mWidth, mHeight));
                g.DrawLine(Pens.Black, new Point(0, 0), new Point(mWidth, 0));
                g.DrawLine(Pens.Black, new Point(0, 0), new Point(0, mHeight));
                g.DrawLine(Pens.Gray, new Point(mWidth - 1, 0), new Point(mWidth - 1, mHeight - 1));
                g.DrawLine(Pens.Gray, new Point(0, mHeight - 1), new Point(mWidth - 1, mHeight - 1));
                g.DrawLine(Pens.Blue, origin, new Point(mWidth - mOffsetX, mHeight - mOffsetY));
                g.DrawLine(Pens.Blue, origin, new Point(mOffsetX, mOffsetY));

                // Gridlines sit at quarter steps of the plot height, counting up from the
                // baseline. At height 230 the step is 50, so the lines fall at y 165, 115, 65 and
                // 15, and the last one lies on the plot's top edge.
                int y = (mHeight - 2 * mOffsetY) / 4;
                int i = mHeight;
                while (i > 2 * mOffsetY)
                {
                    i -= y;
                    g.DrawLine(Pens.LightBlue, new Point(mOffsetX, i - mOffsetY), new Point(mWidth - mOffsetX, i - mOffsetY));
                }

                using (Font font = new Font("Microsoft Sans Serif", 7.25f))
                {
                    StringBuilder eRetVal = new StringBuilder();
                    // The current values of buffers 0 and 1 go just under the x axis, and the
                    // scale maximum goes in the top-left corner.
                    eRetVal.AppendFormat("DL {0:0.0} kB/sec, UL {1:0.0} kB/sec", mBuffer[0].currentValue, mBuffer[1].currentValue);
                    g.DrawString(eRetVal.ToString(), font,
                        Brushes.Black, new PointF(10, 2 + mHeight - mOffsetY));
                    eRetVal = new StringBuilder();
                    // mMaxValue / 1024 is integer division, so the decimal place is always zero; a
                    // maximum of 5000 prints as 4.0.
                    eRetVal.AppendFormat("{0:0.0} kB/sec", mMaxValue / 1024);
                    g.DrawString(eRetVal.ToString(), font,
                        Brushes.Black, new PointF(2, 2));
                }
            }
            catch (Exception ex)
            {
                Logger.Prepare(ex, "");
                Logger.Show(LoggerNotification.isConsole);
            }
        }

        /// <summary>
        /// Replaces the back buffer with one matching mWidth by mHeight, disposing the old one
        /// first. MaximumBuffer is raised to one pixel beyond that size so the allocation fits
        /// within the context's limit.
        /// </summary>
        private void SetGrafx()
        {
            try
            {
                if (mContext == null) mContext = BufferedGraphicsManager.Current;
                mContext.MaximumBuffer = new Size(mWidth + 1, mHeight + 1);
                if (mGrafx != null)
                {
                    mGrafx.Dispose();
                    mGrafx = null;
                }
                // Every Render gets its target, so the panel Graphics serves the allocation only.
                using (Graphics g = mPanel.CreateGraphics())
                    mGrafx = mContext.Allocate(g, new Rectangle(0, 0, mWidth, mHeight));
            }
            catch (Exception ex)
            {
                Logger.Prepare(ex, "");
                Logger.Show(LoggerNotification.isConsole);
            }
        }
    }
}
