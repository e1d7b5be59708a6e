using System;
using System.Configuration;
using System.IO;
using Fennerel.WorkLayers.Label;
using Xunit;

namespace Fennerel.Tests
{
    /// <summary>
    /// Each test works on its own temporary copy of the shipped licence file, so installing or
    /// registering never changes the shipped file. Dispose deletes the copy.
    /// </summary>
    public class LicenceTests : IDisposable
    {
        private readonly string file = Path.GetTempFileName();

        public LicenceTests()
        {
            // The licence file shipped beside the program, named by 007's (internal) Settings.
            var settings = (ApplicationSettingsBase)typeof(LabelRegister).Assembly
                .GetType("Fennerel.WorkLayers.Label.Properties.Settings").GetProperty("Default").GetValue(null);
            // Overwrite must be true: GetTempFileName has already created an empty file at this
            // path, so a plain copy would throw.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)settings["RegInstallFileName"]), file, true);
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        /// <summary>
        /// Loads and then installs the same copy. Tests that call this twice see the state the
        /// first call left in the file.
        /// </summary>
        private LabelRegister Installed()
        {
            var register = new LabelRegister();
            register.LoadRegisterFile(file);
            register.Install(file);
            return register;
        }

        [Fact]
        public void MachineCodeIsTheSameTwice()
        {
            // Two separate registers on one file must give the same machine code: 32 upper-case
            // hex characters.
            LabelRegister first = Installed(), second = Installed();
            string code = first.PreRegNo + first.CreateRegNo();
            Assert.Matches("^[0-9A-F]{32}$", code);
            Assert.Equal(code, second.PreRegNo + second.CreateRegNo());
        }

        [Fact]
        public void MadeUpCodeIsRefusedAndNotStored()
        {
            LabelRegister register = Installed();
            // Checked against the vendor's public key in LabelRegister, as a sold licence carries it.
            register.Culture = "en";
            register.Edition = "Professional";
            register.IsEncryptedKey = false;
            register.LoadKey(register.KeyOfCryptoKey, false);

            Assert.False(register.LicenseRegister(register.PreRegNo + register.CreateRegNo(), "MadeUpRegistrationCode=="));

            // A fresh register reads the file from disk, so these checks prove the refused code
            // was never written back.
            var reloaded = new LabelRegister();
            reloaded.LoadRegisterFile(file);
            Assert.Null(reloaded.RegCode);
            Assert.False(reloaded.IsLicensed);
        }

        [Fact]
        public void LicenceFileLoadsWithNoTrialDays()
        {
            var register = new LabelRegister();
            Assert.True(register.LoadRegisterFile(file));
            register.Install(file);
            // The shipped file carries no trial days, so Validate fails until a code is
            // registered.
            Assert.Equal(0, register.RemainTryoutDays);
            Assert.False(register.Validate());
        }

        [Fact]
        public void StoredFileKeepsItsInitialTime()
        {
            long initialTime = Installed().InitialTime;
            Assert.NotEqual(0, initialTime);
            // The second install reads the time stored by the first, so installing again must not
            // reset a time that is already stored.
            Assert.Equal(initialTime, Installed().InitialTime);
        }
    }
}
