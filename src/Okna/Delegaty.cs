/*
 * Delegate types for window callbacks; StrataControl raises ItemDeletedHandler after a deletion.
 */
namespace PriceChecker.Okna
{
    public delegate void MethodInvoker3(object sender, System.EventArgs e);

    public delegate void MethodInvoker4(int idpoz, int ilejest);

    public delegate void ItemDeletedHandler();
}
