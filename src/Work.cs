/*
 * Accumulates one employee's work, keyed by project, and formats a Chinese summary of it. Add
 * counts each service and sums its clock hours and commission. AddAttachment counts add-on items
 * separately but adds their commission into the same dicCut. AddPlanAndBell stores four totals.
 * getTotal sums the clocks, then either sums dicCut as the commission or, when a ladder rule
 * string was given, lets CalcLadderCut compute the commission from the total clock count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CYVADOR
{
    /// <summary>
    /// 用来保存员工的工作情况,此时只用单个项目
    /// </summary>
    class Work
    {
        public string strName = "";
        public Dictionary<string, int> dicWork = new Dictionary<string, int>();   //key:项目，value:每个项目的工作次数
        public Dictionary<string, float> dicClock = new Dictionary<string, float>();
        /// <summary>
        /// Shared by Add and AddAttachment, so one project key collects commission from both.
        /// </summary>
        public Dictionary<string, float> dicCut = new Dictionary<string, float>();
        /// <summary>
        /// Add-ons never touch dicWork or dicClock, so they add nothing to the clock total.
        /// </summary>
        private Dictionary<string, int> dicAttTimes = new Dictionary<string, int>();     //key:项目，value:做附加项目的次数
        private int nBellTimes, nPlanTimes;
        private float fPlanClock, fBellClock;
        /// <summary>
        /// Split on commas: the first field names the mode, and the rest are pairs of a threshold
        /// followed by a rate, for example "统一计算,0,10,20,15".
        /// </summary>
        private string strLadderCut = "";

        public Work(string name, string ladder)
        {
            strName = name;
            strLadderCut = ladder;
        }

        public string getTotal()
        {
            float total = 0;
            float totalCut = 0;
            string result = "";
            string plan = "";
            if (this.nPlanTimes != 0)
            {
                plan = "排钟" + nPlanTimes + "次，钟数：" + fPlanClock + ",";
            }
            if (this.nBellTimes != 0)
            {
                plan = plan + "点钟" + nBellTimes + "次，钟数：" + fBellClock + ",";
            }

            foreach (KeyValuePair<string, int> kvp in dicWork)
            {
                // Only a clock sum whose text is exactly "0" is shown as a service count; any
                // other value is shown in clocks.
                if (dicClock[kvp.Key].ToString() == "0")
                {
                    result += kvp.Key + "," + dicWork[kvp.Key] + "次，";
                }
                else
                {
                    result += kvp.Key + "," + dicClock[kvp.Key] + "个钟，";
                }
                total += dicClock[kvp.Key];
            }
            foreach (KeyValuePair<string, float> kvp in dicCut)
            {
                totalCut += dicCut[kvp.Key];
            }
            // Without a ladder rule the commission is the dicCut total; with one, dicCut is
            // ignored and the commission comes from the total clocks.
            if (this.strLadderCut == "")
            {
                result = "共" + total + "个钟，提成" + totalCut.ToString() + "元，" + plan + "其中" + result;
                
            }
            else
            {
                result = plan + result;
                result = CalcLadderCut(total, result);
            }
            return result;
        }
        /// <summary>
        /// 计算阶梯钟
        /// </summary>
        /// <param name="fTotalClock">总钟数</param>
        /// <returns></returns>
        private string CalcLadderCut(float fTotalClock, string strDetail)
        {
            string[] strArray = this.strLadderCut.Split(',');
            if (strArray[0] == "统一计算")
            {
                // Pairs are scanned from the last one back to the first, and the first threshold
                // the total reaches sets one rate for every hour. With "统一计算,0,10,20,15", 25
                // clocks gives 25×15=375 and 8 clocks gives 80.
                for (int i = strArray.Count() - 2; i >= 1; i = i - 2)
                {
                    if (fTotalClock >= int.Parse(strArray[i]))
                    {
                        float total = fTotalClock * float.Parse(strArray[i + 1]);
                        string result = "共" + fTotalClock + "个钟，提成" + total + "元，其中" + strDetail;	
                        return result;
                    }
                }
            }
            else if (strArray[0] == "阶梯计算")
            {
                float total = 0;
                float precise = 0.5f;
                // Walks the total in half-clock steps, paying each step at the rate of the highest
                // threshold it strictly exceeds. With "阶梯计算,0,10,20,15" and 21 clocks, 40 steps up
                // to 20 pay 5 each and 2 steps pay 7.5 each, giving 215. A remainder below 0.5 is
                // not paid.
                for (float i = precise; i <= fTotalClock; i += precise)
                {
                    for (int j = strArray.Count() - 2; j >= 1; j = j - 2)
                    {
                        int lv = int.Parse(strArray[j]);
                        float amount = float.Parse(strArray[j + 1]);
                        if (i > lv)
                        {
                            total += precise*amount;
                            break;
                        }
                    }
                }
                string result = "共" + fTotalClock + "个钟，提成" + total + "元，其中" + strDetail;	
                return result;
            }
            // This is reached for an unknown mode, or in 统一计算 when no threshold is reached, and
            // the text then states no commission.
            string result2 = "共" + fTotalClock + "个钟，其中" + strDetail;
            return result2;
        }


        public void AddAttachment(string project, float fCut)
        {
            if (this.dicAttTimes.ContainsKey(project))
            {
                dicAttTimes[project]++;
                dicCut[project] += fCut;
                return;
            }
            dicAttTimes.Add(project, 1);
            dicCut.Add(project, fCut);
        }

        public void AddPlanAndBell(int plantimes,float planclock,int belltimes,float bellclock)
        {
            // These values overwrite the previous ones and do not accumulate.
            this.nPlanTimes = plantimes;
            this.fPlanClock = planclock;
            this.nBellTimes = belltimes;
            this.fBellClock = bellclock;
        }

        public void Add(string project, float fClock, float fCut)
        {
            // The first call for a project creates all three entries with a count of 1; later
            // calls increment them.
            if (dicWork.ContainsKey(project))
            {
                dicWork[project]++;
                dicClock[project] += fClock;
                dicCut[project] += fCut;
                return;
            }
            dicWork.Add(project, 1);
            dicClock.Add(project, fClock);
            dicCut.Add(project, fCut);
        }



    }
}
