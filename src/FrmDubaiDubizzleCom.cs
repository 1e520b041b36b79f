/*
 * Collects listing leads from a page open in the browser driver and stores them in the saved
 * session. The constructor loads the session and restores the form's controls from it. The start
 * button arms timerStart, and when the driver is ready CallBack runs GetList and then StopScrape.
 * GetList reads each selector from App.ProsesCode, falling back to a built-in value, and works
 * through the result pages until there are no more items, no next button, or Session.TargetLimit
 * is reached. New targets are added to Session.Targets, with a listing's URL serving as its
 * identity so it is not added twice.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Obsalin.Shared;
using Z.ExtensionMethods;

namespace Obsalin
{
    public partial class FrmDubaiDubizzleCom : FrmWithCallBack
    {
        public FrmDubaiDubizzleCom()
        {
            ToolId = 1;
            ToolCode = "DubaiDubizzleCom";
            InitializeComponent();
            Session = LoadSession(Text);
            // Each CSV line must contain a comma: the text before the first comma is the node key
            // and the rest is its label, so "a,b,c" gives key "a" and label "b,c".
            foreach (var line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LeadLists.csv")))
            {
                var list = line.Split(new[] { ',' }, 2);
                // A node starts checked only when its key is one of the session's saved list ids.
                SaveToList.Nodes.Add(list[0], list[1]).Checked = Session.ListIds.Contains(list[0]);
            }
            Category.Text = Session.Category;
            LimitResults.Text = Session.TargetLimit.ToString();
            IsDebug.Checked = Session.IsDebug;
            IsLoadImages.Checked = Session.IsLoadImage;
        }

        private void BtnProses_Click(object sender, EventArgs e)
        {
            // The same button toggles: while a run is in progress it stops it, otherwise it arms
            // the start timer.
            if (Session.IsProcessing) StopScrape();
            else timerStart.Enabled = true;
        }

        /// <summary>Undoes what timerStart_Tick locked and saves the session.</summary>
        public void StopScrape()
        {
            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            Session.IsProcessing = false;
            Category.Enabled = LimitResults.Enabled = SaveToList.Enabled = true;
            BtnAddList.Enabled = BtnRefreshList.Enabled = BtnOtherOptions.Enabled = BtnActions.Enabled = BtnProses.Enabled = true;
            // Export is offered only when at least one result row exists.
            BtnExportToExcel.Visible = Result.Datas.Count > 0;
            BtnProses.Text = FormTexts.Current.Start;
            // Saving comes last so the stored session records that processing is no longer
            // running.
            SaveSession(true);
        }

        /// <summary>The browser's driver is ready: collect the listings, then end the run.</summary>
        public override async Task CallBack()
        {
            // Re-enabled here so the user can press it again to stop while GetList is still
            // working.
            BtnProses.Enabled = true;
            await GetList();
            // GetList returns normally even after an exception, because its catch block only logs,
            // so the controls are always unlocked here.
            StopScrape();
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            // The dialog edits the shared Session object and is disposed when it closes, and the
            // session is saved whatever way the dialog was closed.
            using (var frm = new FrmDubaiDubizzleComSetting(Session))
            {
                frm.ShowDialog(this);
            }
            SaveSession(false);
        }

        private async Task GetList()
        {
            // Records how far the current page or item got, and the catch block reports it, so a
            // logged step of 14 means the page number could not be parsed.
            int step = 0;
            DataList lead = new DataList();
            string div_listing, elemn_item, elemn_name, elemn_title, elemn_url, elemn_pages, elemn_active, elemn_id;

            try
            {
                if (IsDevelopment)
                {
                    App.IsiListKode(ToolId, 201, Module1.SERT("ɶɔɅɽɘɂɅɮɲɞɟɅɐɘɟɔɃɽɘɂɅ", 520290865), "");
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 409772647), "div[aria-labelledby=\"listing_1747117\"]");
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 1247143311), Module1.SERT("fgg8\u0013\u0008,)<)e<-;<!,uo;=* -),!&/e<-0<o\u0015", 1708064840));
                    App.IsiListKode(ToolId, 201, Module1.SERT("晨星杳^\u000f\u0015.)", 898786232), "div > h2 > a{{ getAttribute?href }}");
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 1049944270), Module1.SERT("掉授揆", 1741382567));
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 1406819771), "");
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 1364449585), "");
                    App.IsiListKode(ToolId, 201, Module1.SERT("", 782349444), Module1.SERT("ߚߛߛޕޯހޑތހߜߝ߉ߓޏޤޕޓޑ\u07BDޚމߓީ", 1307510772));
                }

                // Each selector is taken from App.ProsesCode when it returns text, otherwise from
                // the built-in default on the next line.
                div_listing = App.ProsesCode(ToolId, Module1.SERT("", 596290952));
                if (div_listing.IsNullOrEmpty()) div_listing = Module1.SERT("ᜄᜥᜈᜰᜓᜣᜤᜰᜥᜯᜮᜤᜢᜤᜧᜡᜤᜰᜏᜤᜯᜍᜩᜮᜮᜰᜏᜤᜯᜍᜣᜩᜱᜨᜩᜣᜤᜥᜢᜤᜬᜲᜤᜥᜢᜡᜤᜬᜬᜏᜩ᜷᜷ᜣᜨᜥᜮᜤᜨᜬᜲᜤᜥᜢᜡᜤᜬᜬᜏᜩᜲ᜷ᜬᜨ᜕᜷᜘᜔", 1520017839);
                elemn_item = App.ProsesCode(ToolId, Module1.SERT("", 2112143520));
                if (elemn_item.IsNullOrEmpty()) elemn_item = Module1.SERT("ẌẍẍểỹềọỌỖểịỌốẊỢỆểỖểẏỖệốỖịỆẎẅỎịốỖịỌễẅẋỿẍẌẌ", 1521098402);
                elemn_name = App.ProsesCode(ToolId, Module1.SERT("", 462205263));
                if (elemn_name.IsNullOrEmpty()) elemn_name = Module1.SERT("把旷晤旱於星暱是旯旹其早昷昷昲旲旮旹昲旲", 1357013313);
                elemn_title = App.ProsesCode(ToolId, Module1.SERT("", 787142631));
                if (elemn_title.IsNullOrEmpty()) elemn_title = Module1.SERT("攒攍攍攊攝攔攍攎攇攝攅攘攑攗影攔攈攅攍攗攍攕攝攘攍攖攈攗攍", 1228946814);
                elemn_url = App.ProsesCode(ToolId, Module1.SERT("", 1305994143));
                if (elemn_url.IsNullOrEmpty()) elemn_url = Module1.SERT("ᲡᲠᳮ", 1736842383);
                elemn_pages = App.ProsesCode(ToolId, Module1.SERT("", 817406616));
                if (elemn_pages.IsNullOrEmpty()) elemn_pages = Module1.SERT("攘攜攇攜攆敹攗攜攆攈攇攈攈攜攆攙攔攙攜攍攗攜攎", 1422680539);
                elemn_active = App.ProsesCode(ToolId, Module1.SERT("Ⅼⅎ⅟Ⅷ⅂⅘⅟ⅴⅻ⅊⅌⅂ⅅ⅌ⅸⅎⅇⅎⅈ⅟", 1737892139));
                if (elemn_active.IsNullOrEmpty()) elemn_active = Module1.SERT("攘攔攄攅攗攍攔攆攕攆攗攜攃攛攛攕攆攊攕敨攒攔攙攗攍攗攚攕攆攗攜攃", 507135424);

                while (true)
                {
                    // Each page pass starts with a fixed two-second pause before the listing
                    // container is looked up.
                    await Task.Delay(2000);
                    step = 2;

                    // With no listing container the run cannot continue, so it logs, stops, and
                    // returns.
                    var listing = await Driver.WaitForXPathAsync(div_listing);
                    if (listing == null)
                    {
                        AddLog("IMPORT TAB TO BROWSER!", Module1.SERT("\uFB09אַﬦאָ", 799144768), true);
                        StopScrape();
                        return;
                    }
                    step = 3;

                    var eles = await listing.XPathAsync(elemn_item);

                    // A container with no items is taken as the end of the results.
                    if (eles.Length == 0)
                    {
                        AddLog("NO MORE PAGE!", Module1.SERT("Ⴆႁႉႀ", 969478383), true);
                        StopScrape();
                        return;
                    }
                    step = 4;

                    foreach (var ele in eles)
                    {
                        // Once the limit is reached, the remaining items on the page are skipped
                        // and nothing more is read.
                        if (Session.Targets.Count < Session.TargetLimit)
                        {
                            // A fresh object for each item keeps one item's name or URL from
                            // carrying over to the next.
                            lead = new DataList();
                            await ele.EvaluateFunctionAsync(Module1.SERT("", 888249161));
                            step = 5;

                            var names = await ele.XPathAsync(elemn_name);
                            var titles = await ele.XPathAsync(elemn_title);
                            // The name element is preferred, and the title element is used only
                            // when no name element exists. If neither exists, Name stays unset and
                            // the item is skipped below.
                            var source = names.Length != 0 ? names : titles.Length != 0 ? titles : null;
                            if (source != null)
                            {
                                lead.Name = await source[0].EvaluateFunctionAsync<string>(Module1.SERT("", 486443463), source[0]);
                            }
                            step = 6;

                            var urls = await ele.XPathAsync(elemn_url);
                            if (urls.Length > 0)
                            {
                                lead.Url = await urls[0].EvaluateFunctionAsync<string>(Module1.SERT("", 1267683137), urls[0]);
                            }
                            step = 7;

                            // Only named items become targets; the URL may still be empty.
                            if (!string.IsNullOrEmpty(lead.Name))
                            {
                                step = 8;
                                // The URL is the target's identity, so two cards linking to the
                                // same URL, or a listing already saved in an earlier run, produce
                                // only one target.
                                string extId = lead.Url;
                                if (Session.Targets.Where(x => x.ExtId == extId).Count() == 0)
                                {
                                    Session.Targets.Add(new LeadTarget(extId, lead.Name, lead.Url, ToolCode, Session.SearchKeyword));
                                }
                            }
                        }
                    }
                    step = 9;

                    if (Session.IsDebug)
                    {
                        // The debug line reports the page number, the number of items on this page
                        // and the running total of targets.
                        AddLog(string.Format(Module1.SERT("", 945004948), Session.Page, eles.Length, Session.Targets.Count), Module1.SERT("궔궳궻궲", 1976741341), true);
                    }
                    step = 11;

                    // Paging continues only while under the limit; every branch that fails to find
                    // the next button falls through to the break below.
                    if (Session.Targets.Count < Session.TargetLimit)
                    {
                        step = 12;
                        var navBtn = await Driver.FindElementSafe(elemn_pages, true);
                        if (navBtn != null)
                        {
                            var activeBtns = await navBtn.XPathAsync(elemn_active);
                            if (activeBtns.Length > 0)
                            {
                                step = 13;
                                string idbtn = await activeBtns[0].EvaluateFunctionAsync<string>(Module1.SERT("", 9826732), activeBtns[0]);
                                if (idbtn != null)
                                {
                                    // The active button's value is split, and its last segment is
                                    // read as the current page number, so a last segment of "3"
                                    // yields "4" as the page to open next.
                                    string[] split = idbtn.Split(Module1.SERT("\uE8CC", 279767238), StringSplitOptions.None);
                                    if (split.Length > 0)
                                    {
                                        string lastArr = split.Last();
                                        step = 14;
                                        int posisi = int.Parse(lastArr) + 1;
                                        idbtn = posisi.ToString();
                                        step = 15;

                                        // A configured template has its placeholder replaced by
                                        // the next page number; otherwise the selector is
                                        // assembled around that number.
                                        elemn_id = App.ProsesCode(ToolId, Module1.SERT("", 638432836));
                                        if (elemn_id.IsNullOrEmpty()) elemn_id = Module1.SERT("", 1563193692) + idbtn + Module1.SERT("鎡鏛", 1321767814);
                                        else elemn_id = elemn_id.Replace(Module1.SERT("", 1256257260), idbtn);

                                        var nextBtns = await navBtn.XPathAsync(elemn_id);
                                        if (nextBtns.Length > 0)
                                        {
                                            step = 16;
                                            await nextBtns[0].EvaluateFunctionAsync(Module1.SERT("", 954830934));

                                            // The wait between pages is a random number of seconds
                                            // between the configured minimum and maximum, and it
                                            // is multiplied by 1000 for Task.Delay.
                                            int delay = new RandomGenerator().RandomNumber(Session.Settings.IntervalNextPageMin, Session.Settings.IntervalNextPageMax);
                                            await Task.Delay(delay * 1000);

                                            await nextBtns[0].EvaluateFunctionAsync(Module1.SERT("", 206221813));
                                            // The page counter advances only after the next button
                                            // was found and acted on, then the loop begins the
                                            // next page pass.
                                            Session.Page++;
                                            continue;
                                        }

                                        // A next-page button was expected but not found, so the
                                        // run ends here.
                                        AddLog(FormTexts.Current.LimitResults, Module1.SERT("矿矘矐矙", 1534752694), true);
                                    }
                                }
                            }
                        }
                    }

                    // Reached when the limit is met or no further page could be opened.
                    break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions end the run quietly with a log entry naming the last step reached and
                // the error message.
                AddLog(string.Format(Module1.SERT("", 229562850), step, ex.Message), Module1.SERT("⭪⭝⭝⭀⭝", 1009789743), true);
            }
        }
    }
}
