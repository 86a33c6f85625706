// Stand-in for the Healthcare Identifiers service client (Netha.HI.Adapter), which is not served by
// any registry. The national service is reached by certificate; here a local directory file named
// in HISetting.xml answers the HPI-O lookups.
namespace Netha.HI.Adapter
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    public class HIHelper
    {
        /// <summary>
        /// Whether HI numbers are shown with hyphens; the program tells it the clinic's choice.
        /// </summary>
        public bool ShowHyphen { get; set; }

        /// <summary>
        /// An HI number has 16 digits, the last being the Luhn check digit of the others.
        /// </summary>
        public bool ValidateHINumber(string number)
        {
            if (number == null || number.Length != 16 || !number.All(char.IsDigit))
            {
                return false;
            }
            var sum = 0;
            for (var i = 0; i < 16; i++)
            {
                var digit = number[15 - i] - '0';
                if (i % 2 == 1)
                {
                    digit = digit * 2 > 9 ? digit * 2 - 9 : digit * 2;
                }
                sum += digit;
            }
            return sum % 10 == 0;
        }

        /// <summary>
        /// The digits already in the box, and the way its Text gives them, are kept across the
        /// change of mask; Mono's MaskedTextBox resets both.
        /// </summary>
        public void SetHyphen(MaskedTextBox box)
        {
            var digits = box.Text;
            var format = box.TextMaskFormat;
            box.Mask = ShowHyphen ? "0000-0000-0000-0000" : "0000000000000000";
            box.TextMaskFormat = format;
            box.Text = digits;
        }

        /// <summary>
        /// Looks the organisation up by HPI-O, or by name when no HPI-O is given; null when the
        /// directory does not hold it.
        /// </summary>
        public HPIOSearchResult ValidateHPIO_Clinic(string hpio, string name, string detail, string address)
        {
            var file = HISetting.FullPath(HISetting.Load().DirectoryFile);
            if (!File.Exists(file))
            {
                return null;
            }
            var number = new string((hpio ?? "").Where(char.IsDigit).ToArray());
            var found = File.ReadAllLines(file)
                .Select(line => line.Split('|'))
                .Where(fields => fields.Length == 4)
                .FirstOrDefault(fields => number.Length > 0 ? fields[0] == number : Same(fields[1], name));
            if (found == null)
            {
                return null;
            }
            return new HPIOSearchResult
            {
                HPIONumber = found[0],
                OrganisationName = found[1],
                OrganisationDetail = found[2],
                Address = found[3],
                IsValidated = found[0] == number && Same(found[1], name) && Same(found[2], detail) && Same(found[3], address)
            };
        }

        public HPIOSearchResult ValidateHPIO_ClinicBeforeSave(string hpio, string name, string detail, string address)
        {
            return ValidateHPIO_Clinic(hpio, name, detail, address);
        }

        /// <summary>
        /// The HI service can only be reached with the certificate named in the settings.
        /// </summary>
        public bool ValidationCerts()
        {
            return File.Exists(HISetting.FullPath(HISetting.Load().CertificateFile));
        }

        public void ShowHISetting(IWin32Window owner)
        {
            using (var dlg = new frmHISetting())
            {
                dlg.ShowDialog(owner);
            }
        }

        private static bool Same(string a, string b)
        {
            return string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
