/*
 * Name and value pairs for the reminder-cycle and push-mode choices that VisitSetting offers.
 */
namespace CallaLio.Client.Models.Activity.EmpBonus
{
    public class RemindCycle
    {
        public string Name { get; set; }

        public int Cycle { get; set; }
    }

    public class PushMode
    {
        public string Name { get; set; }

        public int Mode { get; set; }
    }
}
