// Stands in for Anti-Cheat Toolkit's ObscuredFloat: a float kept as it is (no public members, so LitJson writes it as {}).
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredFloat : IEquatable<ObscuredFloat>
    {
        private float hiddenValue;

        private ObscuredFloat(float value)
        {
            hiddenValue = value;
        }

        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat value)
        {
            // Returns the stored value as it is; ACTk's ObscuredFloat decrypts it here and can
            // report a mismatch to its cheating detector.
            return value.hiddenValue;
        }

        public override string ToString()
        {
            return hiddenValue.ToString();
        }

        public string ToString(string format)
        {
            return hiddenValue.ToString(format);
        }

        public bool Equals(ObscuredFloat other)
        {
            return hiddenValue.Equals(other.hiddenValue);
        }

        public override bool Equals(object obj)
        {
            return obj is ObscuredFloat other && Equals(other);
        }

        public override int GetHashCode()
        {
            return hiddenValue.GetHashCode();
        }
    }
}
