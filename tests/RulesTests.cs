/*
 * Checks NetUtil's playlist rules without a window: parsing and saving the list text, comparing a
 * list with cached server data, and reporting how an address answers. Describe joins each item's
 * index, url, title, status, group and default flag with commas, and the items with semicolons, so
 * that a whole list compares as one string.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace BelviTro.Tests
{
    public class RulesTests
    {
        private static string Describe(IEnumerable<TvItem> items)
        {
            return string.Join(";", items.Select(i => string.Join(",", i.Index, i.Url, i.Title, i.Status, i.Group, i.IsDef)));
        }

        [Fact]
        public void SaveConfigAndParseTvListRoundTrip()
        {
            List<TvItem> items = new List<TvItem>
            {
                new TvItem { Url = "http://channel.example/a", Title = "甲台", Status = TvStatus.Unusable, Group = "新闻" },
                new TvItem { Url = "http://channel.example/b", Title = "乙台", Status = TvStatus.Normal, Group = "体育", IsDef = true }
            };
            // SaveConfig writes \n line ends; turning them into \r\n checks that ParseTvList also
            // accepts CRLF. Index comes back as 1 and 2 even though neither item set it.
            string file = Path.GetTempFileName();
            NetUtil.SaveConfig(items, file);
            Assert.Equal("1,http://channel.example/a,甲台,3,新闻,False;2,http://channel.example/b,乙台,0,体育,True",
                Describe(NetUtil.ParseTvList(File.ReadAllText(file).Replace("\n", "\r\n"))));
        }

        [Fact]
        public void ParseTvListRules()
        {
            // A playname= line after the file lines marks nothing; *played* of 4 and over is not a
            // status; a title without a file line makes no item; no *group* gives 默认分组.
            Assert.Equal("1,a,甲,0,默认分组,False;2,b,乙,0,默认分组,False",
                Describe(NetUtil.ParseTvList("1*title*无\n1*file*a\n1*title*甲\n1*played*4\n2*file*b\n2*title*乙\nplayname=b\n")));
            // A non-numeric *played* ends the parse with the items read so far.
            Assert.Equal("1,a,甲,2,默认分组,False;2,b,乙,0,默认分组,False",
                Describe(NetUtil.ParseTvList("1*file*a\n1*title*甲\n1*played*2\n2*file*b\n2*title*乙\n2*played*x\n3*file*c\n3*title*丙\n")));
        }

        [Fact]
        public void IsNewComparesTheFirstAddressesWithTheCache()
        {
            // A fresh random directory as AppPath means no earlier server data is present when
            // IsNew first runs.
            FrmItNotepad.AppPath = Path.GetTempPath() + Path.GetRandomFileName() + "/";
            Directory.CreateDirectory(FrmItNotepad.AppPath);
            string one = "1*file*a\n1*title*甲\n", two = one + "2*file*b\n2*title*乙\n";
            // With nothing saved, a one-item list is new. Once the two-item text is saved, its
            // one-item prefix and the empty string are not new, while changing the second address
            // to c is.
            Assert.True(NetUtil.IsNew(one, false).IsNew);
            NetUtil.SaveServerData(two);
            Assert.False(NetUtil.IsNew(one, false).IsNew);
            Assert.False(NetUtil.IsNew("", false).IsNew);
            Assert.True(NetUtil.IsNew(two.Replace("*b", "*c"), false).IsNew);
            // With the flag true, the saved text itself counts as new and still yields both items.
            Assert.True(NetUtil.IsNew(two, true).IsNew);
            Assert.Equal(2, NetUtil.IsNew(two, true).Items.Count);
        }

        [Fact]
        public void CheckUrlReportsLocalFilesAndFailures()
        {
            using (Web web = new Web())
            {
                List<string> results = new List<string>();
                // Results must arrive in call order. The test assembly's own path reports local.
                // The rtmp address and the http address, which has no page in Web, both report an
                // empty string. The http callback locks the list because the pump reads it under
                // the same lock.
                NetUtil.CheckUrl(typeof(NetUtil).Assembly.Location, s => results.Add(s));
                NetUtil.CheckUrl("rtmp://channel.example/live", s => results.Add(s));
                NetUtil.CheckUrl("http://channel.example/dead", s => { lock (results) results.Add(s); });
                Ui.Pump(() => { lock (results) return results.Count == 3; });
                Assert.Equal(new[] { "local", "", "" }, results);
            }
        }
    }
}
