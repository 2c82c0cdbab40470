/// <summary>
/// Seven named accounts, numbered 0 to 6 in declared order.
/// </summary>
public enum AccountName
{
    JalvaNex,
    GarleTec,
    BrameFen,
    TalriZa,
    BrataLio,
    SelvaLin,
    RenbeBex,
}
