/*
 * Serializable struct for one model's settings, the unit ModelHandler writes to and reads from
 * .hpm files; tagID doubles as the file name stem.
 */
using System;

namespace Hyperion.Model
{
    [Serializable()]
    public struct ModelItem
    {
        public String modelName;
        public String modelDescription;
        public Int32 poleCount;
        public Decimal gearRatio;
        public String tagID;
        public Boolean halfVoltage;
        public override String ToString()
        {
            return modelName;
        }
    }
}
