using System.Runtime.InteropServices;
using System.Threading;
using Framework.Library.Enum;
using Framework.Model.ControllerInterface;
using Framework.Utility.CommonFunctions;
using Xunit;

namespace Framework.Utility.CommonFunctions.Tests
{
    // One class, so that no two tests change the BIOS stand-in's state at once.
    public class BiosTests
    {
        /// <summary>
        /// EntryPoint maps two local names onto the same export, one per library, because each
        /// library keeps its own OBR state.
        /// </summary>
        [DllImport("INT15_64", EntryPoint = "SetOBRState")] static extern void SetOBRState64(int state);
        [DllImport("INT15_32", EntryPoint = "SetOBRState")] static extern void SetOBRState32(int state);

        static Int15Interface Client()
        {
            // Asks the factory for the client-side implementation, which ReadsPortStates pins to
            // Int15_64.
            return new Utility_Int15_Lib().GetInt15Funcs(Utility_Int15_Lib.CallFrom.Client);
        }

        [Fact]
        public void ReadsPortStates()
        {
            Int15Interface bios = Client();
            Assert.IsType<Int15_64>(bios);
            Assert.Equal(new byte[] { 1, 4 }, bios.GetSerPortState(0));
            Assert.Equal(new byte[] { 1, 3 }, bios.GetSerPortState(1));
            // Index 7 has no port and reads as two zero bytes rather than throwing.
            Assert.Equal(new byte[] { 0, 0 }, bios.GetSerPortState(7));
            Assert.Equal(1, bios.GetParPortState(0));
            Assert.Equal(1, new Int15_32().GetParPortState(0));
        }

        [Theory]
        [InlineData(PasswordType.Administrator, PasswordType.User)]
        [InlineData(PasswordType.User, PasswordType.Administrator)]
        public void SetsChecksAndRemovesPasswords(PasswordType level, PasswordType other)
        {
            Int15Interface bios = Client();
            Assert.False(bios.CheckPasswordExistence(level));
            Assert.True(bios.SetPassword(level, "s3cret"));
            Assert.True(bios.CheckPassword(level, "s3cret"));
            // A prefix of the password fails, so the check compares the whole string.
            Assert.False(bios.CheckPassword(level, "s3cre"));
            Assert.True(bios.CheckPasswordExistence(level));
            // Setting one level leaves the other absent, so the two levels are stored separately.
            Assert.False(bios.CheckPasswordExistence(other));
            Assert.True(bios.RemoveBIOSPassword(level));
            Assert.False(bios.CheckPasswordExistence(level));
        }

        [Fact]
        public void SetsBootSequenceAssetTagAndFastBoot()
        {
            Int15Interface bios = Client();
            Assert.True(bios.SetBootSequence(new[] { 3, 1, 2 }));
            Assert.Equal(new[] { 3, 1, 2 }, bios.GetBootSequence());
            Assert.True(bios.SetAssetTag("IT-0042"));
            Assert.Equal("IT-0042", bios.GetAssetTag());
            Assert.True(bios.SetFastBootStatus(true));
            Assert.True(bios.GetFastBootStatus());
            Assert.True(bios.SetFastBootStatus(false));
            Assert.False(bios.GetFastBootStatus());
            // D2D reads as enabled in this setup and has no setter in the interface.
            Assert.True(bios.GetD2DEnableStatus());
        }

        [Fact]
        public void ReadsAndClearsOBRState()
        {
            Int15Interface bios = Client();
            SetOBRState64(1);
            // Reading the state also clears it: 1 comes back once, then 0.
            Assert.Equal(1, bios.GetOBRState());
            Assert.Equal(0, bios.GetOBRState());
            SetOBRState64(1);
            bios.ClearOBRState();
            Assert.Equal(0, bios.GetOBRState());
            SetOBRState64(2);
            Assert.Equal(2, bios.GetOBRState());
            // With state 2 pending, enabling the event fails, while disabling it succeeds on both
            // builds.
            Assert.False(bios.EnableOBREvent(true));
            Assert.True(bios.EnableOBREvent(false));
            Assert.True(new Int15_32().EnableOBREvent(false));
            SetOBRState64(0);
        }

        [Fact]
        public void RaisesOBRPushedEventOnAPressAfterSomeTicks()
        {
            // Both libraries start at zero, so the first poll sees no earlier press.
            SetOBRState64(0);
            SetOBRState32(0);
            foreach (Int15Interface bios in new Int15Interface[] { Client(), new Int15_32() })
            {
                var pushed = new ManualResetEvent(false);
                bios.OnOBRPushedEvent += () => pushed.Set();
                Assert.True(bios.EnableOBREvent(true));
                // The press comes only after the event has run for some ticks, and the handler
                // must fire within five seconds.
                Thread.Sleep(2500);
                SetOBRState64(1);
                SetOBRState32(1);
                Assert.True(pushed.WaitOne(5000));
                bios.EnableOBREvent(false);
                // Raising the event leaves the state reading as zero.
                Assert.Equal(0, bios.GetOBRState());
            }
        }

        [Fact]
        public void WMIForwardsToTheServiceSide()
        {
            // The WMI instance is fetched before any call is made through it.
            Int15Interface wmi = new Utility_Int15_Lib().GetInt15Funcs(Utility_Int15_Lib.CallFrom.WMI);
            Int15Interface client = Client();
            ((Int15_WMI)wmi).GetWMIInstance();
            Assert.True(wmi.SetBootSequence(new[] { 2, 4 }));
            // A write through WMI shows up through the client, so both reach the same BIOS state.
            Assert.Equal(new[] { 2, 4 }, client.GetBootSequence());
            Assert.Equal(new[] { 2, 4 }, wmi.GetBootSequence());
            Assert.True(wmi.SetFastBootStatus(true));
            Assert.True(client.GetFastBootStatus());
            client.SetFastBootStatus(false);
            Assert.False(wmi.GetFastBootStatus());
            Assert.True(wmi.GetD2DEnableStatus());
            client.SetPassword(PasswordType.Administrator, "s3cret");
            Assert.True(wmi.CheckPasswordExistence(PasswordType.Administrator));
            client.RemoveBIOSPassword(PasswordType.Administrator);
            Assert.False(wmi.CheckPasswordExistence(PasswordType.Administrator));
            SetOBRState64(2);
            Assert.False(wmi.EnableOBREvent(true));
            // Resets the state so no later test sees a pending press.
            SetOBRState64(0);
        }
    }
}
