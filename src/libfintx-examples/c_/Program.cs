/*
 * Reads FinTS connection settings from environment variables, syncs with the bank, lists the
 * user's accounts and prints each account's type and balance.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using libfintx.FinTS;
using libfintx.FinTS.Data;
using libfintx.Swift;

class Program
{
    static async Task Main(string[] args)
    {
        // Each value comes from an environment variable and is null when that variable is unset.
        FinTsClient client = new(new ConnectionDetails
        {
            Url = Environment.GetEnvironmentVariable("FINTS_URL"),
            UserId = Environment.GetEnvironmentVariable("FINTS_USER"),
            Pin = Environment.GetEnvironmentVariable("FINTS_PASS"),
            CustomerSystemId = Environment.GetEnvironmentVariable("FINTS_CUSTOMER_ID"),
            Bic = Environment.GetEnvironmentVariable("FINTS_BIC")
        }, false);

        // Get the information about the bank
        await client.Synchronization();

        // The code needed for the transaction
        TANDialog dialog = new TANDialog(_ => Task.FromResult(""));

        HBCIDialogResult<List<AccountInformation>> data = await client.Accounts(dialog);

        if (!data.IsSuccess)
        {
            Console.WriteLine("Failed to get the account information!");
            Environment.Exit(1);
        }

        foreach (AccountInformation account in data.Data)
        {
            // Balance and Transactions are passed no account, so the account is chosen through
            // activeAccount before each pair of calls.
            client.activeAccount = account;
            HBCIDialogResult<AccountBalance> balance = await client.Balance(dialog);
            // new TimeSpan(1) is one tick, so the range starts one tick before today's midnight
            // and ends now.
            HBCIDialogResult<List<SwiftStatement>> transactions = await client.Transactions(dialog, DateTime.Today.Subtract(new TimeSpan(1)), DateTime.Now, false);
            Console.WriteLine($"{account.AccountType} - {balance.Data.Balance}");
        }
    }
}
