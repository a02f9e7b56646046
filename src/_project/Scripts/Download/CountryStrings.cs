/// <summary>
/// Turns a two-letter ISO 3166-1 alpha-2 country code into an English display name and leaves it in
/// the public CountryString field, since the method returns nothing. Matching is exact and
/// case-sensitive, so "us" or " US" finds no case. Input that finds no case leaves the field
/// holding whatever it held before, so a caller reading CountryString can't tell a miss from a
/// repeat of the last matched country.
/// </summary>
public class CountryStrings : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Holds the last matched name; before any match it keeps whatever the Inspector or other code
    /// stored in it.
    /// </summary>
    public string CountryString;

    /// <summary>
    /// The code goes straight into the switch with no trimming or upper-casing, so callers must
    /// pass it exactly as listed, for example "DE" to get Germany.
    /// </summary>
    public void GiveMeCountrySting(string CountryCode)
    {
        // C# rejects duplicate case labels, so each code maps to one name, and the order of the
        // cases has no effect on the result.
        switch (CountryCode)
        {
            // Cases follow the alphabetical order of the English names, not of the codes, which is
            // why CV sits among the C names and GB and US sit among the U names; search for a code
            // rather than scanning by its first letter.
            case "AF":
                CountryString = "Afghanistan";
                break;
            case "AX":
                CountryString = "Aland Islands";
                break;
            case "AL":
                CountryString = "Albania";
                break;
            case "DZ":
                CountryString = "Algeria";
                break;
            case "AS":
                // This value ends in a tab character, as do Angola and Antarctica below, and the
                // tab becomes part of CountryString, so code that compares names or measures their
                // width sees one more character.
                CountryString = "American Samoa\t";
                break;
            case "AD":
                CountryString = "Andorra";
                break;
            case "AO":
                CountryString = "Angola\t";
                break;
            case "AI":
                CountryString = "Anguilla";
                break;
            // Not every code here names a sovereign state: AQ, BV, HM, TF and UM are territories
            // the standard lists with codes of their own.
            case "AQ":
                CountryString = "Antarctica\t";
                break;
            case "AG":
                CountryString = "Antigua and Barbuda";
                break;
            case "AR":
                CountryString = "Argentina";
                break;
            case "AM":
                CountryString = "Armenia";
                break;
            case "AW":
                CountryString = "Aruba";
                break;
            case "AU":
                CountryString = "Australia";
                break;
            case "AT":
                CountryString = "Austria";
                break;
            case "AZ":
                CountryString = "Azerbaijan";
                break;
            case "BS":
                CountryString = "Bahamas";
                break;
            case "BH":
                CountryString = "Bahrain";
                break;
            case "BD":
                CountryString = "Bangladesh";
                break;
            case "BB":
                CountryString = "Barbados";
                break;
            case "BY":
                CountryString = "Belarus";
                break;
            case "BE":
                CountryString = "Belgium";
                break;
            case "BZ":
                CountryString = "Belize";
                break;
            case "BJ":
                CountryString = "Benin";
                break;
            case "BM":
                CountryString = "Bermuda";
                break;
            case "BT":
                CountryString = "Bhutan";
                break;
            case "BO":
                CountryString = "Bolivia";
                break;
            case "BQ":
                CountryString = "Bonaire";
                break;
            case "BA":
                CountryString = "Bosnia and Herzegovina";
                break;
            case "BW":
                CountryString = "Botswana";
                break;
            case "BV":
                CountryString = "Bouvet Island";
                break;
            case "BR":
                CountryString = "Brazil";
                break;
            case "IO":
                CountryString = "British Indian Ocean Territory";
                break;
            case "BN":
                CountryString = "Brunei Darussalam";
                break;
            case "BG":
                CountryString = "Bulgaria";
                break;
            case "BF":
                CountryString = "Burkina Faso";
                break;
            case "BI":
                CountryString = "Burundi";
                break;
            case "CV":
                CountryString = "Cabo Verde";
                break;
            case "KH":
                CountryString = "Cambodia";
                break;
            case "CM":
                CountryString = "Cameroon";
                break;
            case "CA":
                CountryString = "Canada";
                break;
            case "KY":
                CountryString = "Cayman Islands";
                break;
            case "CF":
                CountryString = "Central African Republic";
                break;
            case "TD":
                CountryString = "Chad";
                break;
            case "CL":
                CountryString = "Chile";
                break;
            case "CN":
                CountryString = "China";
                break;
            case "CX":
                CountryString = "Christmas Island";
                break;
            case "CC":
                CountryString = "Cocos Islands";
                break;
            case "CO":
                CountryString = "Colombia";
                break;
            case "KM":
                CountryString = "Comoros";
                break;
            case "CG":
                CountryString = "Congo";
                break;
            // CG and CD both contain the word Congo, and CD gets the DR prefix so the two display
            // names stay distinct.
            case "CD":
                CountryString = "DR Congo";
                break;
            case "CK":
                CountryString = "Cook Islands";
                break;
            case "CR":
                CountryString = "Costa Rica";
                break;
            case "CI":
                // Accents are dropped here and in Aland Islands, Curacao, Sao Tome and Principe
                // and Saint Barthelemy, so those names stay plain ASCII, while Réunion further
                // down is the one value that keeps an accented letter.
                CountryString = "Cote d'Ivoire";
                break;
            case "HR":
                CountryString = "Croatia";
                break;
            case "CU":
                CountryString = "Cuba";
                break;
            case "CW":
                CountryString = "Curacao";
                break;
            case "CY":
                CountryString = "Cyprus";
                break;
            case "CZ":
                CountryString = "Czechia";
                break;
            case "DK":
                CountryString = "Denmark";
                break;
            case "DJ":
                CountryString = "Djibouti";
                break;
            case "DM":
                CountryString = "Dominica";
                break;
            case "DO":
                CountryString = "Dominican Republic";
                break;
            case "EC":
                CountryString = "Ecuador";
                break;
            case "EG":
                CountryString = "Egypt";
                break;
            case "SV":
                CountryString = "El Salvador";
                break;
            case "GQ":
                CountryString = "Equatorial Guinea";
                break;
            case "ER":
                CountryString = "Eritrea";
                break;
            case "EE":
                CountryString = "Estonia";
                break;
            case "ET":
                CountryString = "Ethiopia";
                break;
            case "FK":
                CountryString = "Falkland Islands";
                break;
            case "FO":
                CountryString = "Faroe Islands";
                break;
            case "FJ":
                CountryString = "Fiji";
                break;
            case "FI":
                CountryString = "Finland";
                break;
            case "FR":
                CountryString = "France";
                break;
            case "GF":
                CountryString = "French Guiana";
                break;
            case "PF":
                CountryString = "French Polynesia";
                break;
            case "TF":
                CountryString = "French Southern Territories";
                break;
            case "GA":
                CountryString = "Gabon";
                break;
            case "GM":
                CountryString = "Gambia";
                break;
            case "GE":
                CountryString = "Georgia";
                break;
            case "DE":
                CountryString = "Germany";
                break;
            case "GH":
                CountryString = "Ghana";
                break;
            case "GI":
                CountryString = "Gibraltar";
                break;
            case "GR":
                CountryString = "Greece";
                break;
            case "GL":
                CountryString = "Greenland";
                break;
            case "GD":
                CountryString = "Grenada2";
                break;
            case "GP":
                CountryString = "Guadeloupe";
                break;
            case "GU":
                CountryString = "Guam";
                break;
            case "GT":
                CountryString = "Guatemala";
                break;
            case "GG":
                CountryString = "Guernsey";
                break;
            case "GN":
                CountryString = "Guinea";
                break;
            case "GW":
                CountryString = "Guinea-Bissau";
                break;
            case "GY":
                CountryString = "Guyana";
                break;
            case "HT":
                CountryString = "Haiti";
                break;
            case "HM":
                CountryString = "Heard Island and McDonald Islands";
                break;
            case "VA":
                CountryString = "Holy See";
                break;
            case "HN":
                CountryString = "Honduras";
                break;
            case "HK":
                CountryString = "Hong Kong";
                break;
            case "HU":
                CountryString = "Hungary";
                break;
            case "IS":
                CountryString = "Iceland";
                break;
            case "IN":
                CountryString = "India";
                break;
            case "ID":
                CountryString = "Indonesia";
                break;
            case "IR":
                CountryString = "Iran";
                break;
            case "IQ":
                CountryString = "Iraq";
                break;
            case "IE":
                CountryString = "Ireland";
                break;
            case "IM":
                CountryString = "Isle of Man";
                break;
            case "IL":
                CountryString = "Israel";
                break;
            case "IT":
                CountryString = "Italy";
                break;
            case "JM":
                CountryString = "Jamaica";
                break;
            case "JP":
                CountryString = "Japan";
                break;
            case "JE":
                CountryString = "Jersey";
                break;
            case "JO":
                CountryString = "Jordan";
                break;
            case "KZ":
                CountryString = "Kazakhstan";
                break;
            case "KE":
                CountryString = "Kenya";
                break;
            case "KI":
                CountryString = "Kiribati";
                break;
            case "KP":
                // KP and KR both contain Korea; KP takes the same DR prefix used for CD, and KR
                // keeps the plain name.
                CountryString = "DR Korea";
                break;
            case "KR":
                CountryString = "Korea";
                break;
            case "KW":
                CountryString = "Kuwait";
                break;
            case "KG":
                CountryString = "Kyrgyzstan";
                break;
            case "LA":
                CountryString = "Lao People's";
                break;
            case "LV":
                CountryString = "Latvia";
                break;
            case "LB":
                CountryString = "Lebanon";
                break;
            case "LS":
                CountryString = "Lesotho";
                break;
            case "LR":
                CountryString = "Liberia";
                break;
            case "LY":
                CountryString = "Libya";
                break;
            case "LI":
                CountryString = "Liechtenstein";
                break;
            case "LT":
                CountryString = "Lithuania";
                break;
            case "LU":
                CountryString = "Luxembourg";
                break;
            case "MO":
                CountryString = "Macao";
                break;
            case "MK":
                CountryString = "Macedonia";
                break;
            case "MG":
                CountryString = "Madagascar";
                break;
            case "MW":
                CountryString = "Malawi";
                break;
            case "MY":
                CountryString = "Malaysia";
                break;
            case "MV":
                CountryString = "Maldives";
                break;
            case "ML":
                CountryString = "Mali";
                break;
            case "MT":
                CountryString = "Malta";
                break;
            case "MH":
                CountryString = "Marshall Islands";
                break;
            case "MQ":
                CountryString = "Martinique";
                break;
            case "MR":
                CountryString = "Mauritania";
                break;
            case "MU":
                CountryString = "Mauritius";
                break;
            case "YT":
                CountryString = "Mayotte";
                break;
            case "MX":
                CountryString = "Mexico";
                break;
            case "FM":
                CountryString = "Micronesia";
                break;
            case "MD":
                CountryString = "Moldova";
                break;
            case "MC":
                CountryString = "Monaco";
                break;
            case "MN":
                CountryString = "Mongolia";
                break;
            case "ME":
                CountryString = "Montenegro";
                break;
            case "MS":
                CountryString = "Montserrat";
                break;
            case "MA":
                CountryString = "Morocco";
                break;
            case "MZ":
                CountryString = "Mozambique";
                break;
            case "MM":
                CountryString = "Myanmar";
                break;
            case "NA":
                CountryString = "Namibia";
                break;
            case "NR":
                CountryString = "Nauru";
                break;
            case "NP":
                CountryString = "Nepal";
                break;
            case "NL":
                CountryString = "Netherlands";
                break;
            case "NC":
                CountryString = "New Caledonia";
                break;
            case "NZ":
                CountryString = "New Zealand";
                break;
            case "NI":
                CountryString = "Nicaragua";
                break;
            case "NE":
                CountryString = "Niger";
                break;
            case "NG":
                CountryString = "Nigeria";
                break;
            case "NU":
                CountryString = "Niue";
                break;
            case "NF":
                CountryString = "Norfolk Island";
                break;
            case "MP":
                CountryString = "Northern Mariana Islands";
                break;
            case "NO":
                CountryString = "Norway";
                break;
            case "OM":
                CountryString = "Oman";
                break;
            case "PK":
                CountryString = "Pakistan";
                break;
            case "PW":
                CountryString = "Palau";
                break;
            case "PS":
                CountryString = "Palestine";
                break;
            case "PA":
                CountryString = "Panama";
                break;
            case "PG":
                CountryString = "Papua New Guinea";
                break;
            case "PY":
                CountryString = "Paraguay";
                break;
            case "PE":
                CountryString = "Peru";
                break;
            case "PH":
                CountryString = "Philippines";
                break;
            case "PN":
                CountryString = "Pitcairn";
                break;
            case "PL":
                CountryString = "Poland";
                break;
            case "PT":
                CountryString = "Portugal";
                break;
            case "PR":
                CountryString = "Puerto Rico";
                break;
            case "QA":
                CountryString = "Qatar";
                break;
            case "RE":
                CountryString = "Réunion";
                break;
            case "RO":
                CountryString = "Romania";
                break;
            case "RU":
                CountryString = "Russian Federation";
                break;
            case "RW":
                CountryString = "Rwanda";
                break;
            case "BL":
                CountryString = "Saint Barthelemy";
                break;
            case "SH":
                CountryString = "Saint Helena";
                break;
            case "KN":
                CountryString = "Saint Kitts and Nevis";
                break;
            case "LC":
                CountryString = "Saint Lucia";
                break;
            case "MF":
                CountryString = "Saint Martin";
                break;
            case "PM":
                CountryString = "Saint Pierre and Miquelon";
                break;
            case "VC":
                CountryString = "Saint Vincent and the Grenadines";
                break;
            case "WS":
                CountryString = "Samoa";
                break;
            case "SM":
                CountryString = "San Marino";
                break;
            case "ST":
                CountryString = "Sao Tome and Principe";
                break;
            case "SA":
                CountryString = "Saudi Arabia";
                break;
            case "SN":
                CountryString = "Senegal";
                break;
            case "RS":
                CountryString = "Serbia";
                break;
            case "SC":
                CountryString = "Seychelles";
                break;
            case "SL":
                CountryString = "Sierra Leone";
                break;
            case "SG":
                CountryString = "Singapore";
                break;
            case "SX":
                CountryString = "Sint Maarten";
                break;
            case "SK":
                CountryString = "Slovakia";
                break;
            case "SI":
                CountryString = "Slovenia";
                break;
            case "SB":
                CountryString = "Solomon Islands";
                break;
            case "SO":
                CountryString = "Somalia";
                break;
            case "ZA":
                CountryString = "South Africa";
                break;
            case "GS":
                CountryString = "South Sandwich Islands";
                break;
            case "SS":
                CountryString = "South Sudan";
                break;
            case "ES":
                CountryString = "Spain";
                break;
            case "LK":
                CountryString = "Sri Lanka";
                break;
            case "SD":
                CountryString = "Sudan";
                break;
            case "SR":
                CountryString = "Suriname";
                break;
            case "SJ":
                CountryString = "Svalbard and Jan Mayen";
                break;
            case "SZ":
                CountryString = "Swaziland";
                break;
            case "SE":
                CountryString = "Sweden";
                break;
            case "CH":
                CountryString = "Switzerland";
                break;
            case "SY":
                CountryString = "Syrian Arab Republic";
                break;
            case "TW":
                CountryString = "Taiwan";
                break;
            case "TJ":
                CountryString = "Tajikistan";
                break;
            case "TZ":
                CountryString = "Tanzania";
                break;
            case "TH":
                CountryString = "Thailand";
                break;
            case "TL":
                CountryString = "Timor-Leste";
                break;
            case "TG":
                CountryString = "Togo";
                break;
            case "TK":
                CountryString = "Tokelau";
                break;
            case "TO":
                CountryString = "Tonga";
                break;
            case "TT":
                CountryString = "Trinidad and Tobago";
                break;
            case "TN":
                CountryString = "Tunisia";
                break;
            case "TR":
                CountryString = "Turkey";
                break;
            case "TM":
                CountryString = "Turkmenistan";
                break;
            case "TC":
                CountryString = "Turks and Caicos Islands";
                break;
            case "TV":
                CountryString = "Tuvalu";
                break;
            case "UG":
                CountryString = "Uganda";
                break;
            case "UA":
                CountryString = "Ukraine";
                break;
            case "AE":
                CountryString = "United Arab Emirates";
                break;
            case "GB":
                // GB and US use short common names, while entries such as Russian Federation,
                // Syrian Arab Republic and Viet Nam keep longer formal forms, so the table has no
                // single naming style.
                CountryString = "Great Britain";
                break;
            case "US":
                CountryString = "USA";
                break;
            case "UM":
                CountryString = "United States Minor Outlying Islands";
                break;
            case "UY":
                CountryString = "Uruguay";
                break;
            case "UZ":
                CountryString = "Uzbekistan";
                break;
            case "VU":
                CountryString = "Vanuatu";
                break;
            case "VE":
                CountryString = "Venezuela";
                break;
            case "VN":
                CountryString = "Viet Nam";
                break;
            case "VG":
                // VG and VI both give Virgin Islands, so the stored name can't be mapped back to
                // one code.
                CountryString = "Virgin Islands";
                break;
            case "VI":
                CountryString = "Virgin Islands";
                break;
            case "WF":
                CountryString = "Wallis and Futuna";
                break;
            case "EH":
                CountryString = "Western Sahara";
                break;
            case "YE":
                CountryString = "Yemen";
                break;
            case "ZM":
                CountryString = "Zambia";
                break;
            case "ZW":
                CountryString = "Zimbabwe";
                break;
            // Any input with no matching case reaches here and leaves CountryString unchanged.
            // This includes null, since a C# switch on a null string takes the default case
            // without throwing.
            default:
                break;
        }
    }
}
