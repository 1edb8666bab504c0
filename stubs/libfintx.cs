// Stand-in for libfintx and a bank's FinTS server: only what Program.cs calls.
// Its bank is the file FINTS_URL names, a line an account: user;PIN;type;balance
using System.Globalization;
using libfintx.FinTS.Data;
using libfintx.Swift;

namespace libfintx.FinTS.Data
{
    public class ConnectionDetails
    {
        public string Url, UserId, Pin, CustomerSystemId, Bic;
    }

    public record AccountInformation(string AccountType, decimal Balance);

    public record AccountBalance(decimal Balance);
}

namespace libfintx.Swift
{
    public record SwiftStatement;
}

namespace libfintx.FinTS
{
    public record TANDialog(Func<TANDialog, Task<string>> WaitForTan);

    public record HBCIDialogResult<T>(bool IsSuccess, T Data);

    public record FinTsClient(ConnectionDetails Details, bool Anonymous)
    {
        public AccountInformation activeAccount;
        private List<AccountInformation> accounts;

        public async Task Synchronization()
        {
            accounts = (await File.ReadAllLinesAsync(Details.Url)).Select(line => line.Split(';'))
                .Where(line => line[0] == Details.UserId && line[1] == Details.Pin)
                .Select(line => new AccountInformation(line[2], decimal.Parse(line[3], CultureInfo.InvariantCulture))).ToList();
        }

        public Task<HBCIDialogResult<List<AccountInformation>>> Accounts(TANDialog dialog) =>
            Task.FromResult(new HBCIDialogResult<List<AccountInformation>>(accounts.Count > 0, accounts));

        public Task<HBCIDialogResult<AccountBalance>> Balance(TANDialog dialog) =>
            Task.FromResult(new HBCIDialogResult<AccountBalance>(true, new(activeAccount.Balance)));

        /// <summary>
        /// Ignores the dates and saveMt940 and always returns success with an empty list, whereas
        /// libfintx asks the bank for the statements in that range.
        /// </summary>
        public Task<HBCIDialogResult<List<SwiftStatement>>> Transactions(TANDialog dialog, DateTime from, DateTime to, bool saveMt940) =>
            Task.FromResult(new HBCIDialogResult<List<SwiftStatement>>(true, new()));
    }
}
