/*
 * Keeps strings that each expire after their own lifetime, and returns the newest few. AddItem
 * only appends. Expired entries are removed lazily when GetList calls CleanupList, so the list can
 * grow between reads. Entries stay in insertion order, and GetList relies on that order to take
 * the last ones.
 */
using System;
using System.Collections.Generic;

namespace Torvemex.VFDBox.Common.FormUtils {
    /// <summary>
    /// 有効期間付きの文字列のリストクラス
    /// AddItem(str,timeoutSec)で指定した時間経過すると自動的に削除される。
    /// </summary>
    public class ExpiringMessageList {
        /// <summary>
        /// 有効期間付きの文字列のリスト
        /// </summary>
        List<ExpiringMessageDto> list;
        public ExpiringMessageList() {
            list = new List<ExpiringMessageDto>();
        }
        /// <summary>
        /// 有効期限切れの文字列を消去する
        /// </summary>
        private void CleanupList() {
            List<ExpiringMessageDto> new_list = new List<ExpiringMessageDto>();
            foreach(ExpiringMessageDto ed in this.list) {
                // An entry is kept while its age in milliseconds is strictly below its timeout, so
                // at exactly the timeout it is dropped.
                if(DateTime.Now.Subtract(ed.getAddedTime()).TotalMilliseconds < ed.getTimeoutMillisec()) {
                    new_list.Add(ed);
                }
            }
            // Building a new list avoids removing items from the collection while enumerating it.
            this.list = new_list;
        }
        /// <summary>
        /// アイテムを追加する
        /// </summary>
        /// <param name="str">追加したい文字列</param>
        /// <param name="timeoutSec">文字列が生存する期間（秒で指定）</param>
        public void AddItem(string str,int timeoutSec) {
            ExpiringMessageDto ed = new ExpiringMessageDto(str, timeoutSec);
            this.list.Add(ed);
        }
        /// <summary>
        /// 文字列リストを取得する
        /// </summary>
        /// <param name="maxNum">リスト数の上限を指定</param>
        /// <returns>文字列リスト</returns>
        public List<String> GetList(int maxNum = 5) {
            this.CleanupList();
            List<String> strlist = new List<String>();
            if(this.list.Count >0)
            {
                int starti = 0;
                // A maxNum of zero or less means no cap. Example: with 8 live entries and maxNum
                // 5, starti is 3, so entries 3 to 7 are returned with the oldest first.
                if(maxNum > 0 && this.list.Count > maxNum){
                    starti = this.list.Count - maxNum;
                }
                for(int i = starti;i< this.list.Count; i++){
                    strlist.Add(this.list[i].getValue());
                }
            }
            return strlist;
        }
    }
}
