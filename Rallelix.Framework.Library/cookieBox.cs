/*
 * Keeps an in-memory list of cookieInfo sessions, each looked up by Site and ID plus a Seq string
 * that defaults to "0" in every overload that omits it. Add appends without checking for
 * duplicates, so lookups return the first match in insertion order. SetCookieInfo replaces one
 * match and appends. GetIdleCookie hands out free sessions, and callers mark them busy or free
 * through cookieInfo's StartUse and StopUse.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Rallelix.Framework.Library
{
    public class cookieBox
    {
        public List<cookieInfo> List = new List<cookieInfo>();


        public cookieInfo Add(string site, string id, string pw)
        {
            return Add(site, id, pw, "0");
        }

        public cookieInfo Add(string site, string id, string pw, string seq)
        {
            cookieInfo ci = new cookieInfo(site, id, pw, seq);
            List.Add(ci);
            return ci;
        }

        /// <summary>
        /// Counts matches on Site and ID across all Seq values, giving how many sessions one
        /// account has.
        /// </summary>
        public int Count(string site, string id)
        {
            int cnt = 0;
            foreach (cookieInfo ci in List)
            {
                if ((ci.Site == site) && (ci.ID == id))
                {
                    cnt++;
                }
            }

            return cnt;
        }
        
        /// <summary>
        /// Returns the first matching entry that is not in use, or one marked in use whose
        /// StartTime is more than a minute old, after clearing its IsUsing flag. For example, an
        /// entry started at 10:00:00 can be reclaimed after 10:01:00. It does not call StartUse, so
        /// the caller must mark the entry busy. Null means every match is busy and recent, or none
        /// exists.
        /// </summary>
        public cookieInfo GetIdleCookie(string site, string id)
        {
            foreach (cookieInfo ci in List)
            {
                if ((ci.Site == site) && (ci.ID == id))
                {
                    if (!ci.IsUsing)
                    {
                        return ci;
                    }
                    else
                    {
                        if (ci.StartTime < DateTime.Now.AddMinutes(-1))
                        {
                            ci.IsUsing = false;
                            return ci;
                        }
                    }
                }
            }

            return null;
        }

        public bool Exists(string site, string id)
        {
            return Exists(site, id, "0");
        }
        public bool Exists(string site, string id, string seq)
        {
            foreach (cookieInfo ci in List)
            {
                if ((ci.Site == site && ci.ID == id) && (ci.Seq == seq))
                    return true;
            }
            return false;
        }
        public cookieInfo Find(string site, string id)
        {
            foreach (cookieInfo ci in List)
            {
                if ((ci.Site == site) && (ci.ID == id))
                    return ci;
            }
            return null;
        }
        public cookieInfo Find(string site, string id, string seq)
        {
            foreach (cookieInfo ci in List)
            {
                if ((ci.Site == site && ci.ID == id) && (ci.Seq == seq))
                    return ci;
            }
            return null;
        }
        public void Remove(string site, string id)
        {
            Remove(site, id, "0");
        }
        /// <summary>
        /// Removes only the first match, after a separate Exists scan; other entries with the same
        /// key stay in the list.
        /// </summary>
        public void Remove(string site, string id, string seq)
        {
            if (Exists(site, id, seq))
                List.Remove(Find(site, id, seq));
        }
        /// <summary>
        /// Drops the first entry with the same Site, ID and Seq, then appends ci at the end of the
        /// list.
        /// </summary>
        public void SetCookieInfo(cookieInfo ci)
        {
            if (Exists(ci.Site, ci.ID, ci.Seq))
                Remove(ci.Site, ci.ID, ci.Seq);
            List.Add(ci);
        }
        public void SetCookie(string site, string id, CookieContainer cc)
        {
            SetCookie(site, id, "0", cc);
        }
        /// <summary>
        /// Updates every matching entry and throws when none matches, unlike SetCookieString, which
        /// does nothing in that case.
        /// </summary>
        public void SetCookie(string site, string id, string seq, CookieContainer cc)
        {
            bool found = false;
            foreach (cookieInfo ci in List)
            {
                if ((ci.Site == site && ci.ID == id) && (ci.Seq == seq))
                {
                    ci.Cookie = cc;
                    found = true;
                }
            }
            if (!found)
                throw new Exception("Can not find CookInfo");
        }

        public void SetCookieString(string site, string id, string cookiestring)
        {
            SetCookieString(site, id, "0", cookiestring);
        }

        public void SetCookieString(string site, string id, string seq, string cookiestring)
        {
            foreach (cookieInfo ci in List)
            {
                if ((ci.Site == site && ci.ID == id) && (ci.Seq == seq))
                    ci.CookieString = cookiestring;
            }
        }
        public string GetCookieString(string site, string id)
        {
            return GetCookieString(site, id, "0");
        }

        /// <summary>
        /// Returns the first match's CookieString, or an empty string when no entry matches.
        /// </summary>
        public string GetCookieString(string site, string id, string seq)
        {
            foreach (cookieInfo ci in List)
            {
                if ((ci.Site == site && ci.ID == id) && (ci.Seq == seq))
                    return ci.CookieString;
            }
            return "";
        }
    }
}
