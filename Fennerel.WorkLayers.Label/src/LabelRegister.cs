/*
 * Licence checking for the label module, built on RegisterInstall. Validate passes while at least
 * one trial day remains or the base check succeeds, and it caches the result for IsValidatePass.
 * FurtherValidate additionally asks a remote registration service, trying up to three endpoints in
 * turn. It caches the answer along with the registration number it belongs to, so the service is
 * queried again only when RegNo changes. The overrides choose an RSA public key by culture and
 * edition, accept any version name, and build key and file names from culture and edition.
 */
using System;
using Fennerel.Safety;
using System.Security.Cryptography;
using Fennerel.WorkLayers.Label;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Fennerel.WorkLayers.Label
{
    public sealed class LabelRegister : RegisterInstall
    {
        /// <summary>
        /// NonSerialized keeps the cached verdict, the last service answer and the number it
        /// belongs to out of field serialization, so they start empty on each load.
        /// </summary>
        [NonSerialized]
        private bool registerValidatePass = false;

        [NonSerialized]
        private string status;
        [NonSerialized]
        private string oldRegNo;

        public override bool Validate()
        {
            // Short-circuits: with one or more trial days left, the base check is not run at all.
            registerValidatePass = this.RemainTryoutDays >= 1 || base.Validate();
            return registerValidatePass;
        }

        /// <summary>
        /// Returns the verdict last computed by Validate or FurtherValidate; the setter overwrites
        /// it without any check.
        /// </summary>
        public bool IsValidatePass
        {
            get { return registerValidatePass; }
            set { registerValidatePass = value; }
        }

        public bool FurtherValidate()
        {
            if (base.Validate())
            {
                // The service is contacted only when no answer is cached or RegNo differs from the
                // number the cached answer belongs to. oldRegNo is updated before the call, so
                // even a failed attempt counts as fetched for this number.
                if (string.IsNullOrEmpty(status) || oldRegNo != this.RegNo)
                {
                    oldRegNo = this.RegNo;
                    try
                    {
                        // The first attempt takes the endpoint address from one setting. On any
                        // exception, the second attempt takes it from another setting, and the
                        // third uses the service class's own default address.
                        cn.drabevia.TopService s = new Fennerel.WorkLayers.Label.cn.drabevia.TopService() { Url = Properties.Settings.Default.Fennerel_WorkLayers_Label_com_garrelor_TopService };
                        status = s.CheckRegistered(
                            this.SoftID,
                            this.Edition,
                            this.Version,
                            this.Culture,
                            DateTime.FromBinary(this.InitialTime),
                            this.IsAgent,
                            this.AgentID,
                            this.UserName,
                            this.DeviceID,
                            this.Dongle == null ? 0 : this.Dongle.DeviceID,
                            this.DongleUID,
                            this.Expired,
                            this.RegName,
                            this.PreRegNo,
                            this.RegNo,
                            this.RegCode
                            );
                    }
                    catch
                    {
                        try
                        {
                            cn.drabevia.TopService s = new Fennerel.WorkLayers.Label.cn.drabevia.TopService() { Url = Properties.Settings.Default.Fennerel_WorkLayers_Label_com_misalor_TopService };
                            status = s.CheckRegistered(
                                this.SoftID,
                                this.Edition,
                                this.Version,
                                this.Culture,
                                DateTime.FromBinary(this.InitialTime),
                                this.IsAgent,
                                this.AgentID,
                                this.UserName,
                                this.DeviceID,
                                this.Dongle == null ? 0 : this.Dongle.DeviceID,
                                this.DongleUID,
                                this.Expired,
                                this.RegName,
                                this.PreRegNo,
                                this.RegNo,
                                this.RegCode
                                );
                        }
                        catch
                        {
                            try
                            {
                                cn.drabevia.TopService s = new Fennerel.WorkLayers.Label.cn.drabevia.TopService();
                                status = s.CheckRegistered(
                                    this.SoftID,
                                    this.Edition,
                                    this.Version,
                                    this.Culture,
                                    DateTime.FromBinary(this.InitialTime),
                                    this.IsAgent,
                                    this.AgentID,
                                    this.UserName,
                                    this.DeviceID,
                                    this.Dongle == null ? 0 : this.Dongle.DeviceID,
                                    this.DongleUID,
                                    this.Expired,
                                    this.RegName,
                                    this.PreRegNo,
                                    this.RegNo,
                                    this.RegCode
                                    );
                            }
                            catch
                            {
                                // When all three attempts fail, the answer is "0". It stays cached
                                // and, not being "2", leads to a pass, and nothing retries until
                                // RegNo changes.
                                status = "0";
                            }
                        }
                    }
                }
                // Only the answer "2" rejects; any other string, including null or an unknown
                // value, is treated as a pass.
                if (status == "2")
                {
                    registerValidatePass = false;
                }
                else
                {
                    registerValidatePass = true;
                }
            }
            else
            {
                // A failing base check rejects without contacting the service and leaves the
                // cached answer untouched.
                registerValidatePass = false;
            }
            
            return registerValidatePass;
        }

        public LabelRegister()
        {
        }

        /// <summary>
        /// Expects exactly one '*' separating two parts; for example "ABC*DEF" gives "ABC" and
        /// "DEF". Zero or several separators return false without calling the base.
        /// </summary>
        public bool LicenseRegister(string regcode)
        {
            string[] regs = regcode.Split(new char[] { '*' });
            if (regs.Length != 2)
            {
                return false;
            }
            else
            {
                return base.LicenseRegister(regs[0], regs[1]);
            }
        }

        public override bool ValidateVersion(string name)
        {
            // Every version name is accepted.
            return true;
        }

        public override bool ValidateDevice(string id)
        {
            // If the base device check fails, RegNo is compared with PreRegNo followed by the
            // output of CreateRegNo, so a registration number built from those two parts is still
            // accepted.
            if (base.ValidateDevice(id))
            {
                return true;
            }
            else if (this.PreRegNo + this.CreateRegNo() == this.RegNo)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns an RSA public key in the XML key-value format, chosen first by Culture and then
        /// by Edition. Five culture and edition pairs have a key; any other combination, including
        /// an unknown culture, yields an empty string.
        /// </summary>
        protected override string GetKeyOfCryptoKey()
        {
            string keyInfo = "";
            switch (this.Culture)
            {
                case "en":
                    if (this.Edition == "Professional")
                        keyInfo = "<RSAKeyValue><Modulus>qCzFBLdMmNTx7Iv168mx7GsTGzQQgyBp37k2gquQUY0Q8XmvoGbtN2ECTNt8VLW5An2koA9zXZFiApvphrg6utuSB9F+V7wmAZWipzorWzCw2Rs3VIblynOXUG+e+YYVNiHljsHwj4MHoxEHw9WytO+eRuC88xBlxFCRwVb8IKs=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
                    break;
                case "zh-CHS":
                    if (this.Edition == "Enterprise")
                        keyInfo = "<RSAKeyValue><Modulus>xQHzVDKdK4JDHvxovyj4i7fJBJBDkvKBjjgW/Pq4J0Dmp5K8as8KFcN5h746LF+dHZ1GW4WlFft4y21zltM9KhEwmJRVSqqP0qJpka1OptRlcVrF32jvldBYvd0L0mOAPwsBL9Hbz94Ng84toTxQMF8WzA4u7g5ByQaw9143zM0=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
                    else if (this.Edition == "Standard")
                        keyInfo = "<RSAKeyValue><Modulus>lXNXryYy9S8yHuAYj29Kez4seqDiJ2Nr43841xYew4Y1eFdUh1pCAiogXBxd6n9F01LkbyK49VmWAihaqr7aGFMmi12ExHaFFCVQhl3f8GV+rHZlkOeS2NhQ+kbF29jjOO/4yk1wWMcZwpIAggk0xhSacqloqNDz4Oys4VOv3HU=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
                    else if (this.Edition == "Professional")
                        keyInfo = "<RSAKeyValue><Modulus>jkF69kuLQtx6vZimCmBgZC5jssO588n5p66MuNmoWE0sXkiIQIL32tZgtJI5kicpLm+IksdThg+fPZKi6Z11ByEw3j2aGuEG2B3G/RQFAnDBxus2OMRqeowSZeDiz13oYNDvO2CFN1H+Xq3jTTKUCfRYb50dbDEot68WGpchLRk=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
                    break;
                case "zh-CHT":
                    if (this.Edition == "Professional")
                        keyInfo = "<RSAKeyValue><Modulus>znEhuzO3BiG/7wozr3WpZ3fQjVNVYhinTIXITEQYjbAw9LQxMOgL0OSiARAYhvt72Q8jEy2no4CP3gutUYbRZb12p4g6JslwQERbYrY4/VEQcM4p5T5qFHRI2fitIsijnhZW4T8jKVDa4fXmYsDAA2QHYuQdXojHG1OIAZjZ65k=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
                    break;
                default:
                    break;
            }
            return keyInfo;
        }

        public override string KeyName
        {
            get
            {
                // Hashes the same text that FileName returns, so both names vary together with
                // Culture and Edition; Culture "en" and Edition "Professional" hash the text
                // "LabelenProfessional".
                return ("Label" + Culture + Edition).GetHashCode().ToString();
            }
        }

        public override string FileName
        {
            get
            {
                // Joined without separators; for example, Culture "zh-CHS" and Edition "Standard"
                // give "Labelzh-CHSStandard".
                return "Label" + Culture + Edition;
            }
        }
    }
}
