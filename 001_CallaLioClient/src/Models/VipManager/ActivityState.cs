/*
 * Pairs an integer activity state with its display text; neither property notifies bindings.
 */
using CallaLio.Client.Bases;

namespace CallaLio.Client.Models.VipManager
{
    /// <summary>
    /// 活动举办状态
    /// </summary>
    public class ActivityState
    {
        public string Des { get; set; }

        public int State { get; set; }
    }
}
