namespace Pharmacy.POS.Win
{
    /// <summary>
    /// The kind of the organization the till belongs to, as BusinessPartner.OranizationType gives
    /// it: a pharmacy of its own (partner types NIVC and PHYC) or a store of a chain.
    /// </summary>
    public enum OrganizationType
    {
        Pharmacy = 1,
        Store = 2
    }
}
