// Client-side data types of the server's wallet and bank account replies (wallet.*, merchant.*), filled from JSON.
namespace CallaLio.Service.AutoGen.Obravan
{
    public class SWallet
    {
        public long Balance { get; set; }
    }

    public class SWalletLog
    {
        public string OuterNo { get; set; }
        public string Title { get; set; }
        public long Value { get; set; }
        public long CreateTime { get; set; }
    }

    public class MchBankAccountModel
    {
        public int Id { get; set; }
        public string BankAccount { get; set; }
        public string AccountName { get; set; }
    }
}
