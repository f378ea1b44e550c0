/*
 * Mutable queue entry. Its round moves one step at a time through setNextRound and setLastRound,
 * while order and status are set directly.
 */
namespace CYVADOR
{
    /// <summary>
    /// 排钟队列中的一位技师(operatorlist表的一行)
    /// </summary>
    public class OperatorOrder
    {
        private string strName = "";
        private int nRound = 1;     //轮次
        private int nOrder = 0;     //排钟次序
        private string strStatus = "";  //等待上钟/正在上钟

        public OperatorOrder(string name, int round, int order, string status)
        {
            strName = name;
            nRound = round;
            nOrder = order;
            strStatus = status;
        }
        public string getName() { return strName; }
        public int getRound() { return nRound; }
        public int getOrder() { return nOrder; }
        public string getStatus() { return strStatus; }
        public void setStatus(string status) { strStatus = status; }
        public void setOrder(int order) { nOrder = order; }
        //进入下一轮
        public void setNextRound()
        {
            // There is no upper bound, and nothing here resets the round.
            nRound++;
        }
        /// <summary>
        /// 退回上一轮。轮次最小为1，已是第1轮时返回-1，否则返回新的轮次
        /// </summary>
        public int setLastRound()
        {
            // Example: round 3 becomes 2 and returns 2. A round of 0 set by the constructor also
            // returns -1 and stays unchanged.
            if (nRound <= 1)
            {
                return -1;
            }
            nRound--;
            return nRound;
        }
    }
}
