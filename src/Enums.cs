namespace PriceChecker
{
    /// <summary>
    /// How documents travel to and from the store PC. The older windows name the TCP branch AS,
    /// WiFi, Bluetooth or USB; those are the same branch as ActiveSync.
    /// </summary>
    public enum enumTrybTransmisji
    {
        Pytaj,
        ActiveSync,
        Pendrive,
        Pendrive2,
        AS = ActiveSync,
        WiFi = ActiveSync,
        Bluetooth = ActiveSync,
        USB = ActiveSync
    }

    public enum enumRezultatZapisu
    {
        Powodzenie,
        BrakDanych,
        BladOtwarciaPliku
    }

    public enum enumRodzajEtykiety
    {
        Standardowa,
        Promocyjna,
        PromocyjnaTaSamaCena
    }

    public enum enumRozmiarEtykiety
    {
        E52x38,
        E52x30,
        E52x36,
        E70x24,
        E102x50
    }

    public enum enumTypZamowienia
    {
        StandardoweZamowienie = 0,
        PromocyjneZamowienie = 1
    }

    public enum enumTTypTerminala
    {
        Motorola,
        Inny
    }
}
