/*
 * Checks that a DefaultObjectTypesStrategy built normally holds one shared support entry per
 * object type, and that a derived strategy passing false to the base constructor starts with none.
 */
using System;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using Xunit;

namespace Brivitro.Shared.Tests
{
    public class ObjectTypesStrategyTests
    {
        /// <summary>
        /// Passes false to the base constructor, which leaves ObjectTypes empty, as the second test
        /// asserts.
        /// </summary>
        private class EmptyStrategy : DefaultObjectTypesStrategy
        {
            public EmptyStrategy() : base(false)
            {
            }
        }

        [Fact]
        public void DefaultStrategyHoldsSharedSupportOfEveryObjectType()
        {
            var strategy = new DefaultObjectTypesStrategy();

            Assert.Equal(Enum.GetValues(typeof(SharedObjectTypeEnum.ObjectType)).Length, strategy.ObjectTypes.Count);
            var table = strategy.ObjectTypes[SharedObjectTypeEnum.ObjectType.Table];
            Assert.Equal(SharedObjectTypeEnum.ObjectType.Table, table.ObjectType);
            // The shared support of an entry is the entry itself.
            Assert.Same(table, table.SharedObjectTypeSupport);
        }

        [Fact]
        public void DerivedStrategyPassingFalseStartsEmpty()
        {
            Assert.Empty(new EmptyStrategy().ObjectTypes);
        }
    }
}
