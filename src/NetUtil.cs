/*
 * Fetches text over HTTP, either blocking or with callbacks, and converts between a line-based
 * playlist text format and lists of TvItem. ParseTvList is the one parser: IsNew uses it to
 * compare freshly fetched content with the copy SaveServerData keeps in server.dat, and LoadConfig
 * uses it to read a playlist file. SaveConfig writes that same format back, placing the
 * default-entry line ahead of the entries so the parser can mark it. Network failures are
 * swallowed and reported as empty strings, or null in AsyncGetDownload, instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using YSTools;

namespace BelviTro {
    public class NetUtil {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger("ConsoleAppender");

        /// <summary>
        /// Returns the whole response body, or an empty string on any exception, so callers cannot
        /// tell a failed request from an empty reply.
        /// </summary>
        public static string ReadNetFile(string url) {
            try {
                string rstring = "";
                HttpWebRequest httpreq = (HttpWebRequest)HttpWebRequest.Create(url);
                // Milliseconds, so the request may wait up to 60 seconds for the response.
                httpreq.Timeout = 60000;
                WebResponse wr = httpreq.GetResponse();
                using (Stream responseStream = wr.GetResponseStream()) {
                    using (StreamReader streamReader = new StreamReader(responseStream)) {
                        rstring = streamReader.ReadToEnd();
                        streamReader.Close();
                        streamReader.Dispose();
                    }
                    responseStream.Close();
                    responseStream.Dispose();
                }
                wr.Close();
                wr.Dispose();
                return rstring;
            } catch (WebException) {
                return "";
            } catch (Exception) {
                return "";
            }
        }

        /// <summary>
        /// With update set, the cache is ignored and the content is reported as new. Otherwise it
        /// compares the content's urls with the cached copy in server.dat, position by position.
        /// </summary>
        public static CompareResult IsNew(string content, bool update) {
            CompareResult result = new CompareResult();
            if (update) {
                result.Items = ParseTvList(content);
                result.IsNew = true;
                return result;
            }
            //读取本地的tv配置文件
            string str = YSFile.readFileToString(FrmItNotepad.AppPath + "server.dat", false, "1");
            if (!string.IsNullOrWhiteSpace(str)) {
                List<TvItem> items = ParseTvList(content);
                List<TvItem> cachedItems = ParseTvList(str);
                // Example: three fetched items and a cache of two give matches at indexes 0 and 1,
                // then cachedItems[2] throws and the catch ends the loop, so same is 2, not 3, and
                // the result is new.
                int count = items.Count;
                //比较前n个播放源是否发生变化
                int same = 0;
                try {
                    for (int i = 0; i < count; i++) {
                        if (items[i].Url.Equals(cachedItems[i].Url)) {
                            same++;
                        }
                    }
                } catch (Exception) { }
                result.Items = items;
                // If the cache is longer but its first items.Count urls match, the result is not
                // new. Empty content gives count 0 and is never new.
                if (same != count) {
                    result.IsNew = true;
                }
            } else {
                result.Items = ParseTvList(content);
                result.IsNew = true;
            }
            return result;
        }

        public static void SaveServerData(string content) {
            //把读取到的在线tv源保存成为配置文件
            YSFile.writeFileByString(FrmItNotepad.AppPath + "server.dat", content, false, "1");

        }

        /// <summary>
        /// Items are built only when a title line arrives, from the most recent file line. Played
        /// and group lines then change the latest item. A parse failure, such as a non-numeric
        /// played value, is logged and stops parsing, and the items read so far are returned.
        /// </summary>
        public static List<TvItem> ParseTvList(string content) {
            List<TvItem> tvlist = new List<TvItem>();
            try {
                // Removing carriage returns lets CRLF files split on '\n' without a stray '\r' on
                // each line.
                content = content.Replace("\r", "");
                string[] lines = content.Split('\n');
                // Placeholder default so that, without a playname line, no item is marked as
                // default. A playname line counts only for title lines that come after it.
                string defaultUrl = "__defurl";
                string play_index;
                string file = null;
                TvItem item = null;
                // Indexes count from 1 in the order items are created, whatever number prefixes
                // the lines.
                int index = 1;
                foreach (string line in lines) {
                    if (line.StartsWith("playname=")) {
                        defaultUrl = line.Substring(9).Trim();
                    } else if (line.Contains("*file*")) {
                        file = line.Substring(line.IndexOf("*file*", StringComparison.Ordinal) + 6).Trim();
                    } else if (line.Contains("*title*")) {
                        if (file != null) {
                            item = new TvItem {
                                Index = index++,
                                Url = file,
                                Title = line.Substring(line.IndexOf("*title*", StringComparison.Ordinal) + 7).Trim(),
                                IsDef = file.Equals(defaultUrl),
                                Group = "默认分组"
                            };
                            tvlist.Add(item);
                        }
                    } else if (item != null && line.Contains("*played*")) {
                        play_index = line.Substring(line.IndexOf("*played*", StringComparison.Ordinal) + 8).Trim();
                        int ind = Convert.ToInt32(play_index);
                        // Values of 4 or more are ignored and leave Status unchanged. Negative
                        // values are accepted.
                        if (ind < 4) {
                            item.Status = ind;
                        }
                    } else if (line.Contains("*group*") && item != null) {
                        item.Group = line.Substring(line.IndexOf("*group*", StringComparison.Ordinal) + 7).Trim();
                    }
                }
            } catch (Exception ex) {
                Logger.Error("解析tv列表异常", ex);
            }
            return tvlist;
        }

        /// <summary>
        /// A missing or blank file gives an empty list. Otherwise the parsed items are
        /// de-duplicated with the CompareTv comparer, keeping the first of each equal set.
        /// </summary>
        public static List<TvItem> LoadConfig(string tvdpl) {
            //读取本地的tv配置文件
            string tvdpl_str = YSFile.readFileToString(tvdpl, false, "1");
            if (!string.IsNullOrWhiteSpace(tvdpl_str)) {
                List<TvItem> items = ParseTvList(tvdpl_str);
                items = items.Distinct(new CompareTv()).ToList();
                return items;
            }
            return new List<TvItem>();
        }

        public static void SaveConfig(List<TvItem> tvItems, string tvdpl) {
            StringBuilder sb = new StringBuilder("");
            int cind = 1;
            TvItem def = null;
            foreach (TvItem item in tvItems) {
                sb.AppendLine(string.Format("{0}*file*{1}", cind, item.Url));
                sb.AppendLine(string.Format("{0}*title*{1}", cind, item.Title));
                sb.AppendLine(string.Format("{0}*played*{1}", cind, item.Status));
                sb.AppendLine(string.Format("{0}*group*{1}", cind, item.Group));
                if (item.IsDef) {
                    // If several items are marked default, the last one wins.
                    def = item;
                }
                cind++;
            }
            StringBuilder content = new StringBuilder("");
            // The header and playname line go before the entries because the parser sets IsDef
            // only for entries that come after the playname line.
            content.AppendLine("DAUMPLAYLIST");
            if (def != null) {
                content.AppendLine("playname=" + def.Url);
                content.AppendLine("topindex=0");
            }
            content.AppendLine(sb.ToString());
            YSFile.writeFileByString(tvdpl, content.ToString(), false, "1");
        }

        /// <summary>
        /// An existing local path is answered with "local" right away and is never requested.
        /// </summary>
        public static void CheckUrl(string url, AsyncGetCallback callback) {
            if (File.Exists(url)) {
                callback("local");
                return;
            }
            AsyncGet(url, callback);
        }
        /// <summary>
        /// The callback gets the body, or an empty string for a non-http url or any failure. It can
        /// run on the calling thread (the early return and the outer catch) or on a thread-pool
        /// thread. Urls starting with https also pass the prefix check.
        /// </summary>
        public static void AsyncGet(string url, AsyncGetCallback callback) {
            if (!url.StartsWith("http")) {
                callback("");
                return;
            }
            try {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                request.ReadWriteTimeout = 5000;
                request.Timeout = 5000;
                IAsyncResult result = request.BeginGetResponse(a => {
                    string text;
                    try {
                        HttpWebRequest req = (HttpWebRequest)a.AsyncState;
                        HttpWebResponse res = (HttpWebResponse)req.EndGetResponse(a);
                        using (StreamReader sr = new StreamReader(res.GetResponseStream())) {
                            text = sr.ReadToEnd();
                        }
                    } catch (Exception ex) {
                        // An abort caused by the timeout wait below also ends up here, so a
                        // timed-out request reports an empty string.
                        Logger.Error("Check Error 1", ex);
                        text = "";
                    }
                    callback(text);
                }, request);
                // Timeout does not apply to an asynchronous request, so it is aborted after it.
                ThreadPool.RegisterWaitForSingleObject(result.AsyncWaitHandle, (state, timedOut) => { if (timedOut) request.Abort(); }, null, request.Timeout, true);
            } catch (Exception ex) {
                Logger.Error("Check Error 2", ex);
                callback("");
            }
        }
        /// <summary>
        /// Unlike AsyncGet, a failed download passes null to the callback, not an empty string.
        /// </summary>
        public static void AsyncGetDownload(string url, AsyncGetCallback callback) {
            WebClient web = new WebClient();
            web.DownloadStringCompleted += (s, e) => {
                callback(e.Error != null ? null : e.Result);
            };
            web.DownloadStringAsync(new Uri(url));
        }
        /// <summary>
        /// The single string carries the fetched text, or the failure value of whichever method
        /// invoked it.
        /// </summary>
        public delegate void AsyncGetCallback(string result);
    }
}
