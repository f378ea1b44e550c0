/*
 * Speaks the result of a charge, either as chained recorded clips or as one synthesized sentence,
 * depending on the TrueVoice setting read once at the start of ThreadProc. Price and balance
 * arrive as ready-made strings, and the cash flag only changes the opening phrase.
 */
namespace CYVADOR {
    using System.Windows.Forms;

    internal class ReportResult {
        private bool bCash;
        private string strBalance = "";
        private string strPrice = "";

        /// <summary>
        /// Pass an empty balance to leave the balance clause out of both forms of the announcement.
        /// </summary>
        public ReportResult(string price, string balance, bool cash) {
            this.strPrice = price;
            this.strBalance = balance;
            this.bCash = cash;
        }

        public void ThreadProc() {
            bool trueVoice = Settings.getSettingBool("TrueVoice");
            string text = "";
            if (trueVoice) {
                if (this.bCash) {
                    Speaker.PlayVoice("本次收费金额", false);
                } else {
                    Speaker.PlayVoice("本次消费", false);
                }
            } else if (this.bCash) {
                text = "本次消费金额";
            } else {
                text = "刷卡成功，本次消费";
            }
            if (trueVoice) {
                Speaker.PlayNumberVoice(this.strPrice);
                Speaker.PlayVoice("元", false);
                if (this.strBalance != "") {
                    Speaker.PlayVoice("卡内余额", false);
                    Speaker.PlayNumberVoice(this.strBalance);
                    Speaker.PlayVoice("元", false);
                }
                Speaker.PlayVoice("谢谢光临欢迎下次惠顾", false);
            } else {
                // For example, price "38", balance "" and cash true build the cash opening, then
                // 38 and the closing thanks, with no balance clause.
                text = text + this.strPrice + "元,";
                if (this.strBalance != "") {
                    text = text + "卡内余额" + this.strBalance + "元,";
                }
                text = text + "谢谢光临,欢迎下次惠顾!";
                Speaker.Speak(text, false, true);
            }
        }
    }
}
