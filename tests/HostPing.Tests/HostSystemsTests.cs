/*
 * Unit tests of HostSystems and HostEntry: the macList text round trip, how Add normalizes MACs,
 * and how the wait states react to ping rounds, expected states and their time limit. Every test
 * starts from Ui.ResetSettings, so a setting changed in one test, such as MagicWaittime, does not
 * leak into the next.
 */
using System;
using System.Reflection;
using Xunit;

namespace HostPing.Tests
{
    /// <summary>
    /// The rules the host list rests on: stored MACs, Add and the wait states.
    /// </summary>
    public class HostSystemsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each Fact, so this reset runs before every test.
        /// </summary>
        public HostSystemsTests() { Ui.ResetSettings(); }

        [Fact]
        public void MacListReturnsTheMacsOfEveryHostAlsoOfThoseNotInTheList()
        {
            // Entries are separated by ';' and hold host, MAC and MAC II; an empty third field
            // reads back as null. A host not in the list, such as elsewhere, is still accepted and
            // kept.
            HostSystems hosts = new HostSystems("testhost-02,02-77-00-00-00-22,;elsewhere,0A-00-00-00-00-01,0A-00-00-00-00-02", true);
            Assert.Equal("02-77-00-00-00-22", hosts["testhost-02"].Mac);
            Assert.Null(hosts["testhost-02"].MacII);
            // Indexing a listed host with no stored MAC gives an entry whose Mac is null, and its
            // MACs can then be set.
            Assert.Null(hosts["testhost-03"].Mac);
            hosts["testhost-03"].MacII = "0B-00-00-00-00-03";

            // Feeding macList back in must restore MACs set after construction, and must keep
            // entries of hosts that are not in the list.
            HostSystems again = new HostSystems(hosts.macList, true);
            Assert.Equal("02-77-00-00-00-22", again["testhost-02"].Mac);
            Assert.Equal("0B-00-00-00-00-03", again["testhost-03"].MacII);
            Assert.Contains("elsewhere,0A-00-00-00-00-01,0A-00-00-00-00-02", again.macList);
        }

        [Fact]
        public void AddReplacesTheEntryWithItsMacInOneForm()
        {
            HostSystems hosts = new HostSystems("", true);
            // Count stays 4, the size of the test hosts file, so Add replaced testhost-03 rather
            // than adding a fifth row. Colon and dot spellings both come out dash-separated.
            hosts.Add("testhost-03", new HostEntry("testhost-03", "10.77.0.33", "aa:bb:cc:dd:ee:ff", "0a.0b.0c.0d.0e.0f"));
            Assert.Equal(4, hosts.Count);
            Assert.Equal("10.77.0.33", hosts.HostToIP("testhost-03"));
            Assert.Equal("aa-bb-cc-dd-ee-ff", hosts["testhost-03"].Mac);
            Assert.Equal(new byte[] { 0xaa, 0xbb, 0xcc, 0xdd, 0xee, 0xff }, hosts.HostToMac("testhost-03"));
            Assert.Equal(new byte[] { 0x0a, 0x0b, 0x0c, 0x0d, 0x0e, 0x0f }, hosts.HostToMacII("testhost-03"));
            // Text that is no MAC becomes the all-zero one, which counts as none.
            hosts.Add("testhost-02", new HostEntry("testhost-02", "10.77.0.2", "none", ""));
            Assert.Equal("00-00-00-00-00-00", hosts["testhost-02"].Mac);
            // HostToMac and HostToMacII give null for the all-zero MAC and for an empty MAC II.
            Assert.Null(hosts.HostToMac("testhost-02"));
            Assert.Null(hosts.HostToMacII("testhost-02"));
        }

        [Fact]
        public void WaitStatesHoldThroughAPingRoundUntilTheExpectedStateOrTheirTime()
        {
            HostSystems hosts = new HostSystems("", true);
            hosts.SetState("testhost-09", NetState.waitAfterMagic);
            hosts.SetState("testhost-02", NetState.waitAfterShutdown);
            // The ping round must not overwrite a wait state with its own result, while hosts not
            // waiting, such as testhost-03, get their pinged state.
            hosts.Execute();
            Assert.Equal(NetState.waitAfterMagic, hosts.State("testhost-09"));
            Assert.Equal(NetState.waitAfterShutdown, hosts.State("testhost-02"));
            Assert.Equal(NetState.online, hosts.State("testhost-03"));

            // Reaching the expected state ends the wait: online ends waitAfterMagic, and offline
            // ends waitAfterShutdown.
            hosts.SetState("testhost-09", NetState.online);
            Assert.Equal(NetState.online, hosts.State("testhost-09"));
            hosts.SetState("testhost-02", NetState.offline);
            Assert.Equal(NetState.offline, hosts.State("testhost-02"));

            hosts.SetState("testhost-03", NetState.waitAfterMagic);
            // With a wait time of 0 the wait has already expired, and State then reports offline.
            Properties.Settings.Default.MagicWaittime = 0;
            Assert.Equal(NetState.offline, hosts.State("testhost-03"));

            // A ping round during the wait does not extend it.
            Properties.Settings.Default.MagicWaittime = 1;
            hosts.SetState("testhost-09", NetState.waitAfterMagic);
            // The change time is moved two minutes back through reflection, past the wait time of
            // 1. The state is offline after Execute, which shows the round did not restart the
            // timer.
            typeof(HostEntry).GetField("mTimeStateChange", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(hosts["testhost-09"], DateTime.Now.AddMinutes(-2));
            hosts.Execute();
            Assert.Equal(NetState.offline, hosts.State("testhost-09"));

            // Nothing selected: Shutdown asks for host "".
            hosts.SetState("", NetState.online);
            // SetState ignores the empty name, so State("") stays none.
            Assert.Equal(NetState.none, hosts.State(""));
        }
    }
}
