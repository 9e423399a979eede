/*
 * Binds the SYS:UNITS setting to the MeasuementUnits enum, with reading and writing supplied by
 * the generic enum read-write base.
 */
using Valberio.Equipment.SMD4Api.Protocol;

namespace Valberio.Equipment.SMD4Api.NodeProperties
{
    internal class NodeUnits : NodeEnumReadWrite<MeasuementUnits>
    {
        #region Constructors

        public NodeUnits(ISendReceive coms) : base(coms)
        {
        }
        #endregion

        #region Public Properties

        public override string Mnemonic
        {
            get
            {
                return "SYS:UNITS";
            }
        }

        public override int ModbusAddress => throw new System.NotImplementedException();
        #endregion
    }
}
