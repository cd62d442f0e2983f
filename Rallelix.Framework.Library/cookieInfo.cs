/*
 * Holds one login session: credentials, a CookieContainer, and flags with timestamps that
 * cookieBox and callers use to share the session. StartUse and StopUse toggle IsUsing, and
 * StartUse restarts StartTime, which cookieBox.GetIdleCookie reads to reclaim stale sessions.
 * SetCookieFromString rebuilds the container from a raw semicolon-separated cookie string for the
 * hosts tied to Site.
 */
using System;
using System.Net;

namespace Rallelix.Framework.Library
{
    [Serializable]
    public class cookieInfo
    {
        public string Site;
        public string ID;
        public string Seq;
        public string PW;
        public CookieContainer Cookie;
        public string CookieString = "";
        /// <summary>
        /// Field initializers run for every constructor, so StartTime and NextLoginTime start at
        /// creation time.
        /// </summary>
        public DateTime StartTime = DateTime.Now;
        public bool IsUsing = false;
        public bool IsLogin = false;
        public bool LimitOfUsing = false;
        public string Referer = "";
        private int mcntTimeout = 0;
        public int TimeoutCount
        {
            get { return mcntTimeout; }
            set { mcntTimeout = value; }
        }
        private bool mIsRegistIP = false;
        private DateTime IPRegistCheckTime = DateTime.Now;
        public bool IsRegistIP
        {
            get { return mIsRegistIP; }
            // Every assignment, even of the same value, restarts the two-minute window that
            // NeedIPRegistCheck reads.
            set
            {
                mIsRegistIP = value;
                IPRegistCheckTime = DateTime.Now;
            }
        }
        public bool NeedIPRegistCheck
        {
            get
            {
                // True once more than two minutes have passed since IsRegistIP was last set, or
                // since creation if it never was. For example, if it was set at 10:00, this turns
                // true after 10:02.
                if ((DateTime.Now - IPRegistCheckTime).TotalMinutes > 2)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public DateTime NextLoginTime = DateTime.Now;
        /// <summary>
        /// The parameterless constructor leaves Site, ID, PW, Seq and Cookie null.
        /// </summary>
        public cookieInfo()
        {
        }
        public cookieInfo(string site, string id, string pw)
        {
            Site = site;
            ID = id;
            PW = pw;
            Seq = "0";
            Cookie = new CookieContainer();
        }
        public cookieInfo(string site, string id, string pw, string seq)
        {
            Site = site;
            ID = id;
            PW = pw;
            Seq = seq;
            Cookie = new CookieContainer();
        }
        public void StartUse()
        {
            StartTime = DateTime.Now;
            IsUsing = true;
        }
        public void StopUse()
        {
            IsUsing = false;
        }
        public void SetCookieFromString(string cookiestring)
        {
            string TargetSite = "";
            string TargetSite2 = "";

            // Each of the three Site codes maps to one host, and one of them also to a second
            // host; any other Site leaves both empty.
            switch (Site)
            {
                case "MANIA":
                    TargetSite = "trade.itemmania.com";
                    TargetSite2 = "";
                    break;
                case "BAY":
                    TargetSite = "www.itembay.com";
                    TargetSite2 = "logger.itembay.com";
                    break;
                case "BANK":
                    TargetSite = "www.itembank.co.kr";
                    TargetSite2 = "";
                    break;
            }

            CookieString = cookiestring;
            // The container is replaced rather than merged, so cookies from earlier calls are
            // dropped.
            Cookie = new CookieContainer();

            // An empty segment, such as one left by a trailing ';', is skipped: the Cookie
            // constructor throws on an empty name.
            string[] cookies = CookieString.Split(';');
            for (int z = 0; z < cookies.Length; z++)
            {
                if (cookies[z].Trim() == "") continue;

                string[] onecookie = cookies[z].Split('=');

                // A segment without '=' becomes a cookie with an empty value.
                if (onecookie.Length == 1)
                {
                    string name = onecookie[0].Trim();
                    string value = "";
                    Cookie.Add(new Cookie(name, value, "/", TargetSite));

                    if (TargetSite2 != "")
                        Cookie.Add(new Cookie(name, value, "/", TargetSite2));
                }
                else if (onecookie.Length >= 2)
                {
                    string name = onecookie[0].Trim();
                    string value = onecookie[1];
                    // Parts after the first '=' are joined back, so "k=a=b" gives name "k" and
                    // value "a=b". The value is not trimmed, unlike the name.
                    if (onecookie.Length >= 3)
                    {
                        for (int i = 2; i < onecookie.Length; i++)
                            value = value + "=" + onecookie[i];
                    }
                    // Each cookie is scoped to path "/" on the first host, and is added again for
                    // the second host when one is set.
                    Cookie.Add(new Cookie(name, value, "/", TargetSite));
                    if (TargetSite2 != "")
                        Cookie.Add(new Cookie(name, value, "/", TargetSite2));
                }
            }
        }
    }
}
