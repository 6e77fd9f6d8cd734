/// <summary>
/// A country or region: its name, ISO 3166 two-letter code (Summary) and three-letter code (Description).
/// </summary>
public enum Country
{
    /// <summary>
    /// None, value 0, is the only member without a DisplayInfo attribute, so code reading that
    /// attribute gets nothing for it; it stands apart from the 89 countries numbered from 1.
    /// </summary>
    None = 0,
    /// <summary>
    /// Each attribute takes the English name, the two-letter code, the name again, the two-letter
    /// code again, the three-letter code and a number that equals the member's value: Albania gives
    /// "AL", "ALB" and 1, matching Albania = 1.
    /// </summary>
    [DisplayInfo("Albania", "AL", "Albania", "AL", "ALB", 1)]
    Albania = 1,
    /// <summary>
    /// Members follow the alphabetical order of their English names with values counting up by one,
    /// so putting a new country between two others in this order means renumbering every member
    /// after it, and the attribute's last number with it.
    /// </summary>
    [DisplayInfo("Antigua and Barbuda", "AG", "Antigua and Barbuda", "AG", "ATG", 2)]
    AntiguaAndBarbuda = 2,
    [DisplayInfo("Australia", "AU", "Australia", "AU", "AUS", 3)]
    Australia = 3,
    [DisplayInfo("Austria", "AT", "Austria", "AT", "AUT", 4)]
    Austria = 4,
    [DisplayInfo("Bahamas", "BS", "Bahamas", "BS", "BHS", 5)]
    Bahamas = 5,
    [DisplayInfo("Bangladesh", "BD", "Bangladesh", "BD", "BGD", 6)]
    Bangladesh = 6,
    [DisplayInfo("Barbados", "BB", "Barbados", "BB", "BRB", 7)]
    Barbados = 7,
    [DisplayInfo("Belarus", "BY", "Belarus", "BY", "BLR", 8)]
    Belarus = 8,
    [DisplayInfo("Belgium", "BE", "Belgium", "BE", "BEL", 9)]
    Belgium = 9,
    [DisplayInfo("Belize", "BZ", "Belize", "BZ", "BLZ", 10)]
    Belize = 10,
    [DisplayInfo("Bosnia and Herzegovina", "BA", "Bosnia and Herzegovina", "BA", "BIH", 11)]
    BosniaAndHerzegovina = 11,
    [DisplayInfo("Botswana", "BW", "Botswana", "BW", "BWA", 12)]
    Botswana = 12,
    /// <summary>
    /// Brunei is listed by the long name Brunei Darussalam, and both name arguments repeat it;
    /// sorting goes by that long form.
    /// </summary>
    [DisplayInfo("Brunei Darussalam", "BN", "Brunei Darussalam", "BN", "BRN", 13)]
    BruneiDarussalam = 13,
    [DisplayInfo("Bulgaria", "BG", "Bulgaria", "BG", "BGR", 14)]
    Bulgaria = 14,
    [DisplayInfo("Cameroon", "CM", "Cameroon", "CM", "CMR", 15)]
    Cameroon = 15,
    [DisplayInfo("Canada", "CA", "Canada", "CA", "CAN", 16)]
    Canada = 16,
    /// <summary>
    /// Croatia's codes HR and HRV follow its name in its own language, so neither code can be
    /// derived from the English name.
    /// </summary>
    [DisplayInfo("Croatia", "HR", "Croatia", "HR", "HRV", 17)]
    Croatia = 17,
    [DisplayInfo("Cyprus", "CY", "Cyprus", "CY", "CYP", 18)]
    Cyprus = 18,
    /// <summary>
    /// Czechia follows Cyprus because names compare letter by letter, and "Cy" sorts before "Cz".
    /// </summary>
    [DisplayInfo("Czechia", "CZ", "Czechia", "CZ", "CZE", 19)]
    Czechia = 19,
    [DisplayInfo("Denmark", "DK", "Denmark", "DK", "DNK", 20)]
    Denmark = 20,
    [DisplayInfo("Dominica", "DM", "Dominica", "DM", "DMA", 21)]
    Dominica = 21,
    [DisplayInfo("Estonia", "EE", "Estonia", "EE", "EST", 22)]
    Estonia = 22,
    /// <summary>
    /// Eswatini keeps SZ and SWZ, codes that do not start with its name's first letter, so lookups
    /// must go by the codes stored here and not by initials.
    /// </summary>
    [DisplayInfo("Eswatini", "SZ", "Eswatini", "SZ", "SWZ", 23)]
    Eswatini = 23,
    [DisplayInfo("Fiji", "FJ", "Fiji", "FJ", "FJI", 24)]
    Fiji = 24,
    [DisplayInfo("Finland", "FI", "Finland", "FI", "FIN", 25)]
    Finland = 25,
    [DisplayInfo("France", "FR", "France", "FR", "FRA", 26)]
    France = 26,
    /// <summary>
    /// Germany is DE and DEU, again from its own-language name rather than the English one.
    /// </summary>
    [DisplayInfo("Germany", "DE", "Germany", "DE", "DEU", 27)]
    Germany = 27,
    [DisplayInfo("Ghana", "GH", "Ghana", "GH", "GHA", 28)]
    Ghana = 28,
    [DisplayInfo("Greece", "GR", "Greece", "GR", "GRC", 29)]
    Greece = 29,
    [DisplayInfo("Grenada", "GD", "Grenada", "GD", "GRD", 30)]
    Grenada = 30,
    [DisplayInfo("Guyana", "GY", "Guyana", "GY", "GUY", 31)]
    Guyana = 31,
    [DisplayInfo("Hungary", "HU", "Hungary", "HU", "HUN", 32)]
    Hungary = 32,
    [DisplayInfo("Iceland", "IS", "Iceland", "IS", "ISL", 33)]
    Iceland = 33,
    [DisplayInfo("India", "IN", "India", "IN", "IND", 34)]
    India = 34,
    [DisplayInfo("Ireland", "IE", "Ireland", "IE", "IRL", 35)]
    Ireland = 35,
    [DisplayInfo("Italy", "IT", "Italy", "IT", "ITA", 36)]
    Italy = 36,
    [DisplayInfo("Jamaica", "JM", "Jamaica", "JM", "JAM", 37)]
    Jamaica = 37,
    [DisplayInfo("Kenya", "KE", "Kenya", "KE", "KEN", 38)]
    Kenya = 38,
    [DisplayInfo("Kiribati", "KI", "Kiribati", "KI", "KIR", 39)]
    Kiribati = 39,
    [DisplayInfo("Latvia", "LV", "Latvia", "LV", "LVA", 40)]
    Latvia = 40,
    [DisplayInfo("Lesotho", "LS", "Lesotho", "LS", "LSO", 41)]
    Lesotho = 41,
    [DisplayInfo("Lithuania", "LT", "Lithuania", "LT", "LTU", 42)]
    Lithuania = 42,
    [DisplayInfo("Luxembourg", "LU", "Luxembourg", "LU", "LUX", 43)]
    Luxembourg = 43,
    [DisplayInfo("Malawi", "MW", "Malawi", "MW", "MWI", 44)]
    Malawi = 44,
    [DisplayInfo("Malaysia", "MY", "Malaysia", "MY", "MYS", 45)]
    Malaysia = 45,
    [DisplayInfo("Malta", "MT", "Malta", "MT", "MLT", 46)]
    Malta = 46,
    [DisplayInfo("Mauritius", "MU", "Mauritius", "MU", "MUS", 47)]
    Mauritius = 47,
    [DisplayInfo("Montenegro", "ME", "Montenegro", "ME", "MNE", 48)]
    Montenegro = 48,
    [DisplayInfo("Mozambique", "MZ", "Mozambique", "MZ", "MOZ", 49)]
    Mozambique = 49,
    [DisplayInfo("Namibia", "NA", "Namibia", "NA", "NAM", 50)]
    Namibia = 50,
    [DisplayInfo("Nauru", "NR", "Nauru", "NR", "NRU", 51)]
    Nauru = 51,
    [DisplayInfo("Netherlands", "NL", "Netherlands", "NL", "NLD", 52)]
    Netherlands = 52,
    [DisplayInfo("New Zealand", "NZ", "New Zealand", "NZ", "NZL", 53)]
    NewZealand = 53,
    [DisplayInfo("Nigeria", "NG", "Nigeria", "NG", "NGA", 54)]
    Nigeria = 54,
    /// <summary>
    /// North Macedonia sorts under N, though its codes are MK and MKD.
    /// </summary>
    [DisplayInfo("North Macedonia", "MK", "North Macedonia", "MK", "MKD", 55)]
    NorthMacedonia = 55,
    [DisplayInfo("Norway", "NO", "Norway", "NO", "NOR", 56)]
    Norway = 56,
    [DisplayInfo("Pakistan", "PK", "Pakistan", "PK", "PAK", 57)]
    Pakistan = 57,
    [DisplayInfo("Papua New Guinea", "PG", "Papua New Guinea", "PG", "PNG", 58)]
    PapuaNewGuinea = 58,
    [DisplayInfo("Poland", "PL", "Poland", "PL", "POL", 59)]
    Poland = 59,
    [DisplayInfo("Portugal", "PT", "Portugal", "PT", "PRT", 60)]
    Portugal = 60,
    [DisplayInfo("Romania", "RO", "Romania", "RO", "ROU", 61)]
    Romania = 61,
    /// <summary>
    /// The long form Russian Federation is both the display name and the sort key, which places it
    /// after Romania.
    /// </summary>
    [DisplayInfo("Russian Federation", "RU", "Russian Federation", "RU", "RUS", 62)]
    RussianFederation = 62,
    [DisplayInfo("Rwanda", "RW", "Rwanda", "RW", "RWA", 63)]
    Rwanda = 63,
    [DisplayInfo("Saint Kitts and Nevis", "KN", "Saint Kitts and Nevis", "KN", "KNA", 64)]
    SaintKittsAndNevis = 64,
    [DisplayInfo("Saint Lucia", "LC", "Saint Lucia", "LC", "LCA", 65)]
    SaintLucia = 65,
    [DisplayInfo("Saint Vincent and the Grenadines", "VC", "Saint Vincent and the Grenadines", "VC", "VCT", 66)]
    SaintVincentAndTheGrenadines = 66,
    /// <summary>
    /// Samoa's codes WS and WSM begin with W, not S, so it sits under S here while its codes sort
    /// under W.
    /// </summary>
    [DisplayInfo("Samoa", "WS", "Samoa", "WS", "WSM", 67)]
    Samoa = 67,
    [DisplayInfo("Serbia", "RS", "Serbia", "RS", "SRB", 68)]
    Serbia = 68,
    [DisplayInfo("Seychelles", "SC", "Seychelles", "SC", "SYC", 69)]
    Seychelles = 69,
    [DisplayInfo("Sierra Leone", "SL", "Sierra Leone", "SL", "SLE", 70)]
    SierraLeone = 70,
    [DisplayInfo("Singapore", "SG", "Singapore", "SG", "SGP", 71)]
    Singapore = 71,
    [DisplayInfo("Slovakia", "SK", "Slovakia", "SK", "SVK", 72)]
    Slovakia = 72,
    [DisplayInfo("Slovenia", "SI", "Slovenia", "SI", "SVN", 73)]
    Slovenia = 73,
    [DisplayInfo("Solomon Islands", "SB", "Solomon Islands", "SB", "SLB", 74)]
    SolomonIslands = 74,
    /// <summary>
    /// South Africa's codes ZA and ZAF do not begin with S; it sorts under S by its English name.
    /// </summary>
    [DisplayInfo("South Africa", "ZA", "South Africa", "ZA", "ZAF", 75)]
    SouthAfrica = 75,
    [DisplayInfo("Spain", "ES", "Spain", "ES", "ESP", 76)]
    Spain = 76,
    [DisplayInfo("Sri Lanka", "LK", "Sri Lanka", "LK", "LKA", 77)]
    SriLanka = 77,
    [DisplayInfo("Sweden", "SE", "Sweden", "SE", "SWE", 78)]
    Sweden = 78,
    /// <summary>
    /// Switzerland is CH and CHE, codes unrelated to the English name.
    /// </summary>
    [DisplayInfo("Switzerland", "CH", "Switzerland", "CH", "CHE", 79)]
    Switzerland = 79,
    [DisplayInfo("Tanzania", "TZ", "Tanzania", "TZ", "TZA", 80)]
    Tanzania = 80,
    [DisplayInfo("Tonga", "TO", "Tonga", "TO", "TON", 81)]
    Tonga = 81,
    [DisplayInfo("Trinidad and Tobago", "TT", "Trinidad and Tobago", "TT", "TTO", 82)]
    TrinidadAndTobago = 82,
    [DisplayInfo("Tuvalu", "TV", "Tuvalu", "TV", "TUV", 83)]
    Tuvalu = 83,
    [DisplayInfo("Uganda", "UG", "Uganda", "UG", "UGA", 84)]
    Uganda = 84,
    /// <summary>
    /// Ukraine's three-letter UKR is not its two-letter UA with a letter added, so neither code is
    /// built from the other; both are stored.
    /// </summary>
    [DisplayInfo("Ukraine", "UA", "Ukraine", "UA", "UKR", 85)]
    Ukraine = 85,
    /// <summary>
    /// The United Kingdom's two-letter code is GB, not UK, and its three-letter code is GBR.
    /// </summary>
    [DisplayInfo("United Kingdom", "GB", "United Kingdom", "GB", "GBR", 86)]
    UnitedKingdom = 86,
    [DisplayInfo("United States", "US", "United States", "US", "USA", 87)]
    UnitedStates = 87,
    [DisplayInfo("Vanuatu", "VU", "Vanuatu", "VU", "VUT", 88)]
    Vanuatu = 88,
    /// <summary>
    /// Zambia is the last member; its value 89 is both the highest in the enum and the number of
    /// countries listed.
    /// </summary>
    [DisplayInfo("Zambia", "ZM", "Zambia", "ZM", "ZMB", 89)]
    Zambia = 89,
}
