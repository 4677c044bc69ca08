/*
 * Keeps an integer balance that Deposit raises and Withdraw lowers; both return false and leave
 * the balance alone for a zero or negative amount.
 */
namespace Sample
{
    public class Account
    {
        private int balance;

        public int Balance
        {
            get { return balance; }
        }

        public bool Deposit(int amount)
        {
            if (amount <= 0)
                return false;
            balance += amount;
            return true;
        }

        public bool Withdraw(int amount)
        {
            // A withdrawal larger than the balance is refused too, so the balance never goes below
            // zero.
            if (amount > balance || amount <= 0)
                return false;
            balance -= amount;
            return true;
        }
    }
}
