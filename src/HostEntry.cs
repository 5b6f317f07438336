/*
 * Holds what is known about one host: its name, IP address, up to two MAC strings, a reachability
 * state, a list index, a TTL and a response time. The State property adds two timed wait states on
 * top of plain storage. While a wait lasts, every set except its one exit value is ignored. Once
 * the configured number of minutes has passed, the getter moves the state on by itself. The wait
 * lengths come from the MagicWaittime and ShutdownWaittime settings, which are read on each get.
 */
using System;

namespace HostPing
{
    public class HostEntry
    {
        private string mHostname;
        private string mIpAddress;
        private string mMac;
        private string mMacII;
        private NetState mState;
        private int mIndex;
        private long mTTL;
        private long mResponseTime;
        private DateTime mTimeStateChange;

        #region Properties

        public string Hostname
        {
            get { return mHostname; }
            set { mHostname = value; }
        }

        public string IpAddress
        {
            get { return mIpAddress; }
            set { mIpAddress = value; }
        }

        public string Mac
        {
            get { return mMac; }
            set { mMac = value; }
        }

        public string MacII
        {
            get { return mMacII; }
            set { mMacII = value; }
        }

        public NetState State
        {
            get 
            {
                switch (mState)
                {
                    case NetState.waitAfterMagic:
                        // The wait expires strictly after its length: with MagicWaittime 1 and the
                        // wait entered at time T, a read at T+30s still returns waitAfterMagic,
                        // and a read after T+60s stores and returns offline.
                        if ( DateTime.Compare(mTimeStateChange.AddMinutes(Properties.Settings.Default.MagicWaittime), DateTime.Now) < 0 )
                            mState = NetState.offline;
                        break;
                    case NetState.waitAfterShutdown:
                        // A shutdown wait ends the other way: it falls back to online once
                        // ShutdownWaittime minutes pass without an offline set.
                        if ( DateTime.Compare(mTimeStateChange.AddMinutes(Properties.Settings.Default.ShutdownWaittime), DateTime.Now) < 0 )
                            mState = NetState.online;
                        break;
                    default:
                        break;
                }
                return mState; 
            }
            set
            {
                // In a wait state only the exit value is accepted, online after a magic wait and
                // offline after a shutdown wait; every other value is dropped.
                switch (mState)
                {
                    case NetState.waitAfterMagic:
                        if (value == NetState.online) mState = value;
                        break;
                    case NetState.waitAfterShutdown:
                        if (value == NetState.offline) mState = value;
                        break;
                    default:
                        // The timestamp marks the start of a wait; a set that a wait ignores
                        // does not extend it.
                        mState = value;
                        mTimeStateChange = DateTime.Now;
                        break;
                }
            }
        }

        public int Index
        {
            get { return mIndex; }
            set { mIndex = value; }
        }

        public long TTL
        {
            get { return mTTL; }
            set { mTTL = value; }
        }

        public long ResponseTime
        {
            get { return mResponseTime; }
            set { mResponseTime = value; }
        }

        #endregion Properties

        #region Constructor

        public HostEntry(string _host, string _ipAddress, string _mac, string _macII)
        {
            // Index and TTL start at -1.
            TTL = -1;
            Index = -1;
            State = NetState.none;
            Hostname = _host;
            State = NetState.offline;
            IpAddress = _ipAddress;
            if ( _mac != null && _mac.Length != 0 )
                Mac = _mac;
            if ( _macII != null && _macII.Length != 0 )
                MacII = _macII;
        }
        #endregion Konstructor

        public override string ToString()
        {
            return string.Format("{0}/{1}/{2}/{3}", Hostname, IpAddress, Mac, MacII);
        }

    }
}
