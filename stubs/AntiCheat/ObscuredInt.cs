// Stand-in for Code Stage Anti-Cheat Toolkit's ObscuredInt: an int kept XOR-ed in memory that converts
// to and from int. Written from the game's callers, not from the vendor's source.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        private const int NewKey = 0x5A3C1E7;

        // Both zero in default(ObscuredInt), which therefore holds 0.
        private int cryptoKey;
        private int hiddenValue;

        private ObscuredInt(int value)
        {
            cryptoKey = NewKey;
            hiddenValue = value ^ NewKey;
        }

        private int Value => hiddenValue ^ cryptoKey;

        public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);

        public static implicit operator int(ObscuredInt value) => value.Value;

        // Shows the plain number, as the game puts these values into texts.
        public override string ToString() => Value.ToString();
    }
}
