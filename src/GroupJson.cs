/*
 * Carries a JSON result with an id and a name, and always reports error code 0.
 */
using Senparc.Weixin.Entities;

namespace CYVADOR
{
    public class GroupJson : BaseJsonResult
    {
        public int id { get; set; }
        public string name { get; set; }
        public override int ErrorCodeValue
        {
            get { return 0; }
        }
    }
}
