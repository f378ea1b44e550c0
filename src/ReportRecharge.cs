/*
 * Announces a completed top-up aloud and is meant to run as a thread body. Each instance holds one
 * Recharge and a lock object passed in by its creator, so instances sharing that object speak one
 * after another instead of overlapping. The TrueVoice setting chooses between chained recorded
 * clips and one synthesized sentence.
 */
namespace CYVADOR {
    internal class ReportRecharge {
        private Recharge re;
        private object reportlocker;

        public ReportRecharge(Recharge r, object locker) {
            this.re = r;
            this.reportlocker = locker;
        }

        public void ThreadProc() {
            // The lock is held for the whole announcement, so a second report waits until this one
            // has finished speaking.
            lock (this.reportlocker) {
                if (Settings.getSettingBool("TrueVoice")) {
                    Speaker.PlayVoice("充值", false);
                    float amount = this.re.getAmount();
                    Speaker.PlayNumberVoice(amount.ToString());
                    Speaker.PlayVoice("元", false);
                    if (this.re.getLargess() != 0f) {
                        Speaker.PlayVoice("赠送", false);
                        float largess = this.re.getLargess();
                        Speaker.PlayNumberVoice(largess.ToString());
                        Speaker.PlayVoice("元", false);
                    }
                    Speaker.PlayVoice("卡内余额", false);
                    float balance = this.re.getNewBalance();
                    Speaker.PlayNumberVoice(balance.ToString());
                    Speaker.PlayVoice("元", false);
                    Speaker.PlayVoice("谢谢光临欢迎下次惠顾", false);
                } else {
                    // Only this branch includes the member name. For example, amount 100, bonus 0,
                    // balance 250 and empty times yield one sentence containing 100 and 250, with
                    // no bonus or times clause.
                    string text = string.Concat(new object[] { "会员", this.re.getName(), "充值", this.re.getAmount(), "元，" });
                    if (this.re.getLargess() != 0f) {
                        text = string.Concat(new object[] { text, "赠送", this.re.getLargess(), "元，" });
                    }
                    float balance = this.re.getNewBalance();
                    text = text + "当前余额" + balance.ToString() + "元。";
                    string times = this.re.getLatestTimes();
                    if (times != "") {
                        text = text + "折标准钟数" + times + "次。";
                    }
                    text += "欢迎下次惠顾";
                    Speaker.Speak(text, false, true);
                }
            }
        }
    }
}
