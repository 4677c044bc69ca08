/*
 * NUnit tests of the sample's Calculator and Account; a new Calculator is built before each
 * Calculator test, and the Account test builds its own account.
 */
using NUnit.Framework;

namespace Sample.Tests
{
    [TestFixture]
    public class CalculatorTests
    {
        private Calculator calculator;

        [SetUp]
        public void CreateCalculator()
        {
            calculator = new Calculator();
        }

        [Test]
        public void MaxGivesTheLargerNumber()
        {
            Assert.AreEqual(2, calculator.Max(2, 1));
        }

        [Test]
        public void ThirtyIsAdult()
        {
            Assert.IsTrue(calculator.IsAdult(30));
        }
    }

    [TestFixture]
    public class AccountTests
    {
        [Test]
        public void WithdrawTakesFromTheBalance()
        {
            var account = new Account();
            Assert.IsTrue(account.Deposit(100));
            Assert.IsTrue(account.Withdraw(30));
            // A deposit of 100 less a withdrawal of 30 leaves 70.
            Assert.AreEqual(70, account.Balance);
        }
    }
}
