/*
 * Keeps a sliding window of per-second rates derived from a growing counter. Add turns two
 * successive counter readings into a difference and passes it to AddRaw. AddRaw clamps the value,
 * appends it until the window is full, and then shifts out the oldest. The maxValue setter only
 * ever raises the stored maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HostPing
{
    class NetBuffer
    {
        #region constructor
        private Guid mIdentifier;
        public NetBuffer(int width, int intervall, long maxAdapterSpeed)
        {
            mMaxWidth = width;
            mNetBuffer = new List<long>(width);
            mIntervall = intervall;
            // Converts counts per interval to counts per second: 500 ms gives 2. An interval of 0
            // throws DivideByZeroException; one above 1000 gives 0, so Add then stores nothing.
            mMultiplier = 1000 / mIntervall;
            mIdentifier = Guid.NewGuid();
            mMaxAdapterSpeed = maxAdapterSpeed;
        }
        #endregion

        #region fields
        private List<long> mNetBuffer = null;
        private int mIntervall = 0;
        private long mMaxValue = 1;
        private long mLastValue = 0;
        private long mCounter = 0;
        private long mMaxWidth = 0;
        private long mMultiplier = 0;
        private long mMaxAdapterSpeed = 0;
        #endregion
        #region public Methods
        public void Add(long value)
        {
            long storeValue = 0;
            value *= mMultiplier;
            // The first reading only primes mLastValue; with a 500 ms interval, readings 1000 then
            // 1600 become 2000 and 3200 and store 1200.
            if (mLastValue > 0)
            {
                storeValue = value - mLastValue;
                AddRaw(storeValue);
            }
            mLastValue = value;
        }
        public void AddRaw(long storeValue)
        {
            int counter;
            if (storeValue > mMaxAdapterSpeed) storeValue = mMaxAdapterSpeed;
            if (mCounter < mMaxWidth)
            {
                // Buffer füllen
                maxValue = storeValue;
                mNetBuffer.Add(storeValue);
                mCounter++;
            }
            else
            {
                // Buffer verschieben
                mMaxValue = 1;
                // With the maximum reset to 1, each value moves one place toward the front and is
                // fed to maxValue again, so the maximum follows the current window rather than all
                // history.
                for (counter = 0; counter < (mNetBuffer.Count - 1); counter++)
                {
                    mNetBuffer[counter] = mNetBuffer[counter + 1];
                    maxValue = mNetBuffer[counter];
                }
                // Neuen Wert am Ende ablegen
                mNetBuffer[mNetBuffer.Count - 1] = storeValue;
                maxValue = storeValue;
            }
        }
        #endregion
        #region Accessors
        public List<long> array { get { return mNetBuffer; } }
        /// <summary>
        /// Stops growing at the window width, because mCounter is only incremented while the buffer
        /// fills.
        /// </summary>
        public long Count { get { return mCounter; } }
        public long averageValue
        {
            get
            {
                if (mNetBuffer.Count == 0) return 0;
                long retValue = 0;
                for (int index = 0; index < mNetBuffer.Count; index++)
                {
                    retValue += mNetBuffer[index];
                }
                // Integer mean, times the interval, divided by 1024 and rounded to nearest: values
                // 1200 and 2400 with 500 ms give 1800*500/1024, about 879.
                return Convert.ToInt32((retValue / mNetBuffer.Count) * mIntervall / 1024f);
            }
        }
        public long currentValue
        {
            get
            {
                return Convert.ToInt32(
                    (mNetBuffer.Count == 0
                        ? 0f
                        : mNetBuffer[mNetBuffer.Count - 1] / 1024f));
            }
        }

        public long maxValue
        {
            get { return mMaxValue; }
            set
            {
                if (mMaxValue < value)
                    mMaxValue = value;
            }
        }

        #endregion
    }
}
