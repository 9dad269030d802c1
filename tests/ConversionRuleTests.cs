/*
 * Each test writes an mbox file with Mbox, runs one conversion through Conversion or calls the
 * Manager directly, and checks the files that appear under the destination. The naming and filter
 * tests set options on the conversion's ViewDTO between construction and Run, because Run hands
 * that DTO to the Manager before migrating. The demo test first asserts that the licence status is
 * Demo, so a licensed environment fails there rather than on the item count.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TORTEZA.MailConvertor.Common;
using TORTEZA.MailConvertor.Presenter;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Rules a conversion through the Manager rests on: the scan's end, naming, output paths,
    /// date filters and the demo limit.
    /// </summary>
    public class ConversionRuleTests
    {
        [Fact]
        public void SenderSubjectDateNamingNamesTheFileBySenderSubjectAndDate()
        {
            Conversion l_Run = Conversion.Eml();
            l_Run.Dto.FilterOptionVDTOObj.ConventionType = (int)ConventionType.FrSubDate_YYYYMMDD;
            // The one message is sent by Sender 0 on the base day, so the expected name joins
            // sender, subject and a year-month-day date with underscores.
            l_Run.Run(Mbox.Write(Mbox.NewFolder(), "inbox.mbox", new[] { "Plan" }));
            Assert.Equal(new[] { "Sender 0_Plan_2024-01-01.eml" }, l_Run.Files("*.eml").Select(Path.GetFileName));
        }

        /// <summary>
        /// The output keeps the destination's folders and the source's folder path below it, with
        /// characters a path may not hold replaced.
        /// </summary>
        [Fact]
        public void OutputLandsUnderTheDestinationInTheSourceFolderPath()
        {
            Conversion l_Run = Conversion.Eml();
            // The colon in the source file name comes back as an underscore at every level of the
            // expected path.
            l_Run.Run(Mbox.Write(Mbox.NewFolder(), "in:box.mbox", new[] { "Plan" }));
            Assert.True(File.Exists(Path.Combine(l_Run.Destination, "in_box", "in_box.mbox", "in_box", "Plan_01-01-2024.eml")));
        }

        [Fact]
        public void MailDateFilterKeepsOnlyTheMailsInsideTheRange()
        {
            Conversion l_Run = Conversion.Eml();
            FilterOptionVDTO l_Filter = l_Run.Dto.FilterOptionVDTOObj;
            l_Filter.IsMailFilter = true;
            l_Filter.Category = FilterCategory.SentDate;
            l_Filter.FromMailDate = new DateTime(2024, 1, 11);
            l_Filter.ToMailDate = new DateTime(2024, 1, 21);
            // Day offsets 0, 10, 20 and 30 give messages 01 to 04, and the range runs from 10 to
            // 20 days after the base. Message 03 is kept even though it is sent at ten o'clock,
            // after the upper bound's midnight.
            l_Run.Run(Mbox.Write(Mbox.NewFolder(), "inbox.mbox", Mbox.Subjects(4), new[] { 0, 10, 20, 30 }));
            Assert.Equal(new[] { "Message 02_11-01-2024.eml", "Message 03_21-01-2024.eml" }, l_Run.Files("*.eml").Select(Path.GetFileName).OrderBy(n => n));
        }

        [Fact]
        public void AScanOfNoFileReturns()
        {
            Manager l_Manager = new Manager();
            // ReadFiles gets an empty file list and still has to return. It runs on a worker task
            // so that a hang fails the 30-second wait instead of blocking the test run.
            Task l_Scan = Task.Run(() => l_Manager.ReadFiles(new ArrayList(), Mbox.Reader("MboxReader.dll"), true, Mbox.NewFolder(), "", "MboxReader.MboxReaderFactory"));
            Assert.True(l_Scan.Wait(TimeSpan.FromSeconds(30)));
        }

        [Fact]
        public void DemoVersionWritesAtMostFiftyItemsOfAFile()
        {
            Assert.Equal(SysLicensGeneration.LicenseStatus.Demo, SysLicensGeneration.SysLicenseUtil.GetLicenseStatus());
            Conversion l_Run = Conversion.Eml();
            l_Run.Run(Mbox.Write(Mbox.NewFolder(), "big.mbox", Mbox.Subjects(60)));
            // Sixty messages go in, and exactly fifty .eml files must come out.
            Assert.Equal(50, l_Run.Files("*.eml").Length);
        }
    }
}
