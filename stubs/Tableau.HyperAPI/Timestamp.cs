// Stand-in for the Tableau.HyperAPI package: a Hyper TIMESTAMP value, convertible to DateTime.
using System;

namespace Tableau.HyperAPI
{
    public readonly struct Timestamp
    {
        private readonly DateTime value;

        public Timestamp(DateTime value)
        {
            this.value = value;
        }

        public static explicit operator DateTime(Timestamp timestamp) => timestamp.value;

        public override string ToString() => value.ToString("yyyy-MM-dd HH:mm:ss.ffffff");
    }
}
