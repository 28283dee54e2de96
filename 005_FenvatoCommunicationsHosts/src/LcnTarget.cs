/*
 * Pairs a target type with raw bytes, used for response origin and destination.
 */
namespace Fenvato.Communications.Hosts
{
    public class LcnTarget
    {
        public LcnTargetType type;

        public byte[] value;
    }
}
