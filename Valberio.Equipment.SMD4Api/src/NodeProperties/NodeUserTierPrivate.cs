/*
 * Reads the user tier as a plain UserTier, but writes a tier together with a key, sent as one text
 * command.
 */
using Valberio.Equipment.SMD4Api.Enums;
using Valberio.Equipment.SMD4Api.Protocol;

namespace Valberio.Equipment.SMD4Api.NodeProperties
{
    internal class NodeUserTierPrivate : NodeReadWrite<UserTier, (UserTier tier, string key)>
    {
        public NodeUserTierPrivate(ISendReceive coms) : base(coms)
        {
        }

        public override string Mnemonic
        {
            get
            {
                return "SYS:UTIER";
            }
        }

        public override int ModbusAddress => throw new System.NotImplementedException();

        public override int RegisterCount => throw new System.NotImplementedException();

        /// <summary>
        /// A new NodeEnum helper wraps this node on every read.
        /// </summary>
        public override UserTier ReadTextProtocol() => new NodeEnum(this).ReadTextProtocol<UserTier>();

        public override UserTier ReadModbusProtocol() => throw new System.NotImplementedException();

        public override void WriteModbusProtocol((UserTier tier, string key) value) => throw new System.NotImplementedException();

        public override void WriteTextProtocol((UserTier tier, string key) value)
        {
            // The tier is sent as its integer value, followed by the key. For example, tier value
            // 2 with key K gives the argument string 2,K.
            Coms.SendReceiveText(Mnemonic, string.Join(",", ((int)value.tier).ToString(), value.key));
        }
    }
}
