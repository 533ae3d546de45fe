/*
 * Holds one fault record as six public string fields, all starting empty, not null.
 */
namespace NorreVo.FaultDisplay
{
    public class FaultData
    {
        public string Type = "";
        public string DateTime = "";
        public string Fk = "";
        public string Almk = "";
        public string UnitSlotCkt = "";
        public string Detail = "";
    }
}
