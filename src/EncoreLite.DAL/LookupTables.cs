/*
 * Answers fixed lookups for a device-management data layer. A numeric DBID gives a mode and
 * mode-attribute pair, and a device category gives its mode names. A unit model code gives a
 * DeviceType and then a description string, a pressure gives an intended-leak value, and a device
 * name gives a feature record. Every collection is built inside its method on each call, so no
 * state is shared between calls, and GetDeviceDescriptionByUnitModel is the only method here that
 * calls another. On a miss, the DBID lookup yields empty strings, the category lookup an empty
 * list, the description the string for Unknown, and the pressure lookup throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Encore.DataContainers;
using Encore.DeviceManagement.Contract;
using Encore.Exception;
using Encore.Logger;

namespace EncoreLite.DAL
{
    /// <summary>
    /// A static class whose only field is one constant, so each method's result depends only on its
    /// arguments. Every table is allocated and filled anew on each call. A caller making many
    /// lookups can keep one returned collection, such as the dictionary from GetUnitModels or
    /// GetIntendedLeakTable, and query it repeatedly instead of calling the method each time. This
    /// class never hands out the same collection twice, so a caller may add to, remove from or
    /// clear what it receives without affecting any other caller or any later call.
    /// </summary>
    public static class LookupTables
    {
        /// <summary>
        /// The device code that GetNonRxDeviceList returns as its only element. Because it is a
        /// const, its value is compiled in wherever it is used. A caller testing membership in that
        /// list with List&lt;string&gt;.Contains gets ordinal, case-sensitive equality, so the
        /// exact casing written here is the casing a caller must supply to get a match.
        /// </summary>
        private const string DEVICECODE_OMNILAB = "OmnilabAdvPlus";

        /// <summary>
        /// Translates a stored DBID into its mode and mode-attribute strings by a linear search of
        /// a 50-row table that is built on every call. Several DBIDs share the same pair: 1 and 30
        /// give ModeCPAP/None, 4 and 29 give BiLevel/None, 7 and 16 give ST/None, 8 and 18 give
        /// T/None, and 27 and 28 give ASV/None. The mapping therefore cannot be inverted to a
        /// single DBID. Neither output is ever null, but an unknown DBID and DBID 11 both produce
        /// two empty strings, so the outputs alone cannot separate those cases.
        /// </summary>
        public static void GetModeAndModeAttributeFromDBID(int DBID, out string mode, out string modeAttribute)
        {
            // C# requires out parameters to be definitely assigned before the method returns. Both
            // outputs start empty here and are then replaced by the assignments after the lookup
            // on every path, whether or not a row matched.
            mode = string.Empty;
            modeAttribute = string.Empty;

            // Each DBID from 1 to 50 appears exactly once, so FirstOrDefault finds at most one
            // row. The attribute "None" is a literal word and differs from the empty string in the
            // DBID 11 row, so code that checks for the absence of an attribute has to treat both.
            // A row added with a DBID already present would never be returned, because the search
            // stops at the first match in list order.
            List<ModeInfo> modeInfo = new List<ModeInfo>
                                          {
                                              new ModeInfo {DBID = 1, Mode = "ModeCPAP", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 2, Mode = "AutoCPAP", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 3, Mode = "AutoCPAP", ModeAttribute = "CFlex"},
                                              new ModeInfo {DBID = 4, Mode = "BiLevel", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 5, Mode = "BiLevel", ModeAttribute = "BiFlex"},
                                              new ModeInfo {DBID = 6, Mode = "S", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 7, Mode = "ST", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 8, Mode = "T", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 9, Mode = "PC", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 10, Mode = "S", ModeAttribute = "BiFlex"},
                                              new ModeInfo {DBID = 11, Mode = "", ModeAttribute = ""},
                                              new ModeInfo {DBID = 12, Mode = "ModeCPAP", ModeAttribute = "CFlex"},
                                              new ModeInfo {DBID = 13, Mode = "Oximetry", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 14, Mode = "AutoBiLevel", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 15, Mode = "AutoBiLevel", ModeAttribute = "BiFlex"},
                                              new ModeInfo {DBID = 16, Mode = "ST", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 17, Mode = "ST", ModeAttribute = "BiFlex"},
                                              new ModeInfo {DBID = 18, Mode = "T", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 19, Mode = "VAPS", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 20, Mode = "T", ModeAttribute = "BiFlex"},
                                              new ModeInfo {DBID = 21, Mode = "PC", ModeAttribute = "BiFlex"},
                                              new ModeInfo {DBID = 22, Mode = "S", ModeAttribute = "AVAPS"},
                                              new ModeInfo {DBID = 23, Mode = "ST", ModeAttribute = "AVAPS"},
                                              new ModeInfo {DBID = 24, Mode = "T", ModeAttribute = "AVAPS"},
                                              new ModeInfo {DBID = 25, Mode = "PC", ModeAttribute = "AVAPS"},
                                              new ModeInfo {DBID = 26, Mode = "AutoCPAP", ModeAttribute = "AFlex"},
                                              new ModeInfo {DBID = 27, Mode = "ASV", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 28, Mode = "ASV", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 29, Mode = "BiLevel", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 30, Mode = "ModeCPAP", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 31, Mode = "ASVwAutoEPAP", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 32, Mode = "BiLevel", ModeAttribute = "RiseTime"},
                                              new ModeInfo {DBID = 33, Mode = "AutoBiLevel", ModeAttribute = "RiseTime"},
                                              new ModeInfo {DBID = 34, Mode = "ModeCPAP", ModeAttribute = "CFlexPlus"},
                                              new ModeInfo {DBID = 35, Mode = "ASV", ModeAttribute = "BiFlex"},
                                              new ModeInfo {DBID = 36, Mode = "ASV", ModeAttribute = "RiseTime"},
                                              new ModeInfo {DBID = 37, Mode = "BiLevelTrial", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 38, Mode = "BiLevelTrial", ModeAttribute = "BiFlex"},
                                              new ModeInfo {DBID = 39, Mode = "AutoBiLevelTrial", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 40, Mode = "AutoBiLevelTrial", ModeAttribute = "BiFlex"},
                                              new ModeInfo {DBID = 41, Mode = "AutoCPAP", ModeAttribute = "PFlex"},
                                              new ModeInfo {DBID = 42, Mode = "ModeCPAP", ModeAttribute = "BasicFlex"},
                                              new ModeInfo {DBID = 43, Mode = "AutoTrial", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 44, Mode = "AutoTrial", ModeAttribute = "CFlex"},
                                              new ModeInfo {DBID = 45, Mode = "AutoTrial", ModeAttribute = "AFlex"},
                                              new ModeInfo {DBID = 46, Mode = "CPAPCheck", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 47, Mode = "CPAPCheck", ModeAttribute = "CFlex"},
                                              new ModeInfo {DBID = 48, Mode = "CPAPCheck", ModeAttribute = "CFlexPlus"},
                                              new ModeInfo {DBID = 49, Mode = "AVAPSAE", ModeAttribute = "None"},
                                              new ModeInfo {DBID = 50, Mode = "AutoCPAP", ModeAttribute = "BasicFlex"}
                                          };

            // ModeInfo is a struct, so a miss returns default(ModeInfo) instead of null: DBID 0
            // with null Mode and null ModeAttribute. Reading mi's properties below therefore never
            // throws. For example, DBID 5 matches the row giving BiLevel and BiFlex, while DBID 99
            // matches nothing and yields the default value.
            ModeInfo mi = modeInfo.FirstOrDefault(m => m.DBID == DBID);

            // The null-coalescing turns the default struct's null Mode into an empty string. DBID
            // 99 thus ends with mode equal to the empty string, exactly as DBID 11 does through
            // its literal empty value.
            mode = mi.Mode ?? string.Empty;
            // Every row in the table has a non-null ModeAttribute, so this fallback takes effect
            // only on a miss; a found row passes its attribute through unchanged.
            modeAttribute = mi.ModeAttribute ?? string.Empty;
        }

        /// <summary>
        /// Returns the mode names offered for a device category, matching the category without
        /// regard to case. A new list is built per call, so a caller that adds or removes entries
        /// changes only its own copy. A null or empty category throws. Any other unrecognized
        /// value, including one made only of spaces, returns an empty list rather than null. Every
        /// name returned is spelled the same as a Mode value in the DBID table, so it can be
        /// compared directly with the mode output of GetModeAndModeAttributeFromDBID.
        /// </summary>
        public static IList<String> GetUnitModesByCategory(String deviceCategory)
        {
            // Starts empty, so a category that matches no case in the switch falls through and
            // returns this empty list.
            IList<String> modes = new List<string>();

            // Empty is rejected together with null, and both raise ArgumentNullException rather
            // than ArgumentException, so callers catching by type should expect that class for
            // either case. A string of spaces is neither null nor empty and passes this check.
            if( String.IsNullOrEmpty(deviceCategory)){
                // The first argument is the parameter name and becomes the exception's ParamName.
                // The message text says empty, but the same exception is thrown for null.
                throw new ArgumentNullException( "deviceCategory", "Argument 'deviceCategory' cannot be an empty string." ); 
            }

            // ToUpperInvariant makes the match independent of the current culture, so "sleep",
            // "Sleep" and "SLEEP" all reach the first case. Surrounding spaces are not trimmed, so
            // " vent" matches no case and yields the empty list.
            switch (deviceCategory.ToUpperInvariant())
            {
                // Sleep category, with eight names added in the order callers will see when they
                // enumerate. The modes Oximetry (DBID 13), VAPS (DBID 19) and the empty mode of
                // DBID 11 appear in neither category, so those DBIDs never yield a mode found in
                // either list.
                case "SLEEP":
                    // AutoBiLevel is the mode of DBIDs 14, 15 and 33.
                    modes.Add("AutoBiLevel");
                    // AutoBiLevelTrial is the mode of DBIDs 39 and 40.
                    modes.Add("AutoBiLevelTrial");
                    // AutoCPAP is the mode of DBIDs 2, 3, 26, 41 and 50.
                    modes.Add("AutoCPAP");
                    // BiLevel is the mode of DBIDs 4, 5, 29 and 32.
                    modes.Add("BiLevel");
                    // BiLevelTrial is the mode of DBIDs 37 and 38.
                    modes.Add("BiLevelTrial");

                    // ModeCPAP, the mode of DBIDs 1, 12, 30, 34 and 42, is the only name that
                    // appears in both category lists.
                    modes.Add("ModeCPAP");
                    // AutoTrial is the mode of DBIDs 43, 44 and 45.
                    modes.Add("AutoTrial");
                    // CPAPCheck is the mode of DBIDs 46, 47 and 48.
                    modes.Add("CPAPCheck");
                    break;

                // Vent category, also with eight names. A caller combining both categories has to
                // allow for ModeCPAP appearing twice.
                case "VENT":
                    // ST is the mode of DBIDs 7, 16, 17 and 23, which carry the attributes None,
                    // None, BiFlex and AVAPS respectively.
                    modes.Add("ST");
                    // ASV is the mode of DBIDs 27, 28, 35 and 36.
                    modes.Add("ASV");
                    // ASVwAutoEPAP is the mode of DBID 31 only.
                    modes.Add("ASVwAutoEPAP");
                    // The same ModeCPAP string as in the sleep list, so a string comparison treats
                    // the two as one mode.
                    modes.Add("ModeCPAP");
                    // PC is the mode of DBIDs 9, 21 and 25.
                    modes.Add("PC");
                    // S is the mode of DBIDs 6, 10 and 22.
                    modes.Add("S");
                    // T is the mode of DBIDs 8, 18, 20 and 24.
                    modes.Add("T");
                    // AVAPSAE is the mode of DBID 49 only.
                    modes.Add("AVAPSAE");
                    break;
            }

            // For an unmatched category this is still the list created at the start, now empty, so
            // callers can enumerate the result without a null check.
            return modes;
        }

        /// <summary>
        /// Maps unit model codes to DeviceType values, and the mapping is many-to-one: "700M",
        /// "701M", "702M" and "706M" all give REMstarProM02. Keys come in several shapes, all
        /// treated as opaque strings with no parsing. These include plain digits such as "1000708"
        /// or "15", digits with letter suffixes such as "751BR" or "561CABT", letter-prefixed codes
        /// such as "SE2010DE", and digit-X-digit or digit-G-digit codes such as "1130X150" or
        /// "400G110". Codes that differ only in their suffix can map to different types: "760P"
        /// gives REMstarAutoP02M02Gsdt while "761P" gives REMstarAutoP02M02.
        /// </summary>
        public static IDictionary<String, DeviceType> GetUnitModels()
        {
            // A collection initializer calls Add for each pair, and Add throws ArgumentException
            // for a key already present. Any repeated key would therefore make the whole build
            // fail on every call. The dictionary uses the default ordinal, case-sensitive
            // comparer, while GetDeviceDescriptionByUnitModel upper-cases its input before looking
            // up. A key containing lower-case letters could therefore never be found through that
            // method, so new keys belong in the same digits-and-capitals form as the ones here.
            IDictionary<String, DeviceType> unitModels = new Dictionary<String, DeviceType>()
            {
                {"1000708", DeviceType.BiPAPAutoMatTFInSummitP03},
                {"1004219", DeviceType.BiPAPAutoMatTFInSummitP03},
                {"622094", DeviceType.BiPAPAutoMatTFInSummitP03},
                {"622132", DeviceType.BiPAPAutoMatTFInSummitP03},
                {"622190", DeviceType.BiPAPAutoMatTFInSummitP03},
                {"1017439", DeviceType.REMstarProM02Nirvana},
                {"1017440", DeviceType.REMstarProM02Nirvana},
                {"1017441", DeviceType.REMstarProM02Nirvana},
                {"1017442", DeviceType.REMstarProM02Nirvana},
                {"1017443", DeviceType.REMstarProM02Nirvana},
                {"1017445", DeviceType.REMstarProM02Nirvana},
                {"1017446", DeviceType.REMstarProM02Nirvana},
                {"1017447", DeviceType.REMstarProM02Nirvana},
                {"1023256", DeviceType.REMstarProM02Nirvana},
                {"1025098", DeviceType.REMstarProM02Nirvana},
                {"1025099", DeviceType.REMstarProM02Nirvana},
                {"1025100", DeviceType.REMstarProM02Nirvana},
                {"1025101", DeviceType.REMstarProM02Nirvana},
                {"1025102", DeviceType.REMstarProM02Nirvana},
                {"1025103", DeviceType.REMstarProM02Nirvana},
                {"1025104", DeviceType.REMstarProM02Nirvana},
                {"1025413", DeviceType.REMstarProM02Nirvana},
                {"1028132", DeviceType.REMstarProM02Nirvana},
                {"700M", DeviceType.REMstarProM02},
                {"701M", DeviceType.REMstarProM02},
                {"702M", DeviceType.REMstarProM02},
                {"706M", DeviceType.REMstarProM02},
                {"751P", DeviceType.REMstarProWithCFlexPlusP02NirvanaUS},
                {"752P", DeviceType.REMstarProWithCFlexPlusP02NirvanaUS},
                {"755P", DeviceType.REMstarProWithCFlexPlusP02NirvanaUS},
                {"756P", DeviceType.REMstarProWithCFlexPlusP02NirvanaUS},
                {"750P", DeviceType.REMstarProM02NirvanaFullFraMex},
                {"751BR", DeviceType.REMstarProM02NirvanaFullBrazil},
                {"757P", DeviceType.REMstarProM02NirvanaFullBrazil},
                {"1008628", DeviceType.DreamStationAutoP4},
                {"1008670", DeviceType.DreamStationAutoP4},
                {"1009419", DeviceType.DreamStationAutoP4},
                {"15", DeviceType.DreamStationAutoP4},
                {"1042900", DeviceType.DreamStationASVP4},
                {"1042901", DeviceType.DreamStationASVP4},
                {"1042903", DeviceType.DreamStationASVP4},
                {"1042904", DeviceType.DreamStationASVP4},
                {"1042906", DeviceType.DreamStationASVP4},
                {"1042907", DeviceType.DreamStationASVP4},
                {"1044288", DeviceType.DreamStationASVP4},
                {"1044289", DeviceType.DreamStationASVP4},
                {"956P", DeviceType.BiPAPAutoSVPlusW2Nirvana},
                {"957P", DeviceType.BiPAPAutoSVPlusW2Nirvana},
                {"950P", DeviceType.BiPAPAutoSVPlusW2NirvanaFraMex},
                {"951P", DeviceType.BiPAPAutoSVPlusW2NirvanaBraIsr},
                {"952P", DeviceType.BiPAPAutoSVPlusW2NirvanaBraIsr},
                {"955P", DeviceType.BiPAPAutoSVPlusW2NirvanaBraIsr},
                {"1038916", DeviceType.BiPaproW2},
                {"1038917", DeviceType.BiPaproW2},
                {"1038987", DeviceType.BiPaproW2},
                {"1040716", DeviceType.BiPaproW2},
                {"1040717", DeviceType.BiPaproW2},
                {"1040718", DeviceType.BiPaproW2},
                {"1068942", DeviceType.BiPaproW2},
                {"1029744", DeviceType.BiPapAutoSVPlusW2},
                {"1029750", DeviceType.BiPapAutoSVPlusW2},
                {"1060485", DeviceType.DreamStationAutoP01},
                {"1060486", DeviceType.DreamStationAutoP01},
                {"1060657", DeviceType.DreamStationAutoP01},
                {"1060658", DeviceType.DreamStationAutoP01},
                {"1061400", DeviceType.DreamStationAutoP01},
                {"1061418", DeviceType.DreamStationAutoP01},
                {"1061419", DeviceType.DreamStationAutoP01},
                {"1096099", DeviceType.DreamStationAutoP01},
                {"1103241", DeviceType.DreamStationAutoP01},
                {"1012823", DeviceType.REMstarAutoM02},
                {"1012824", DeviceType.REMstarAutoM02},
                {"1012841", DeviceType.REMstarAutoM02},
                {"1014249", DeviceType.REMstarAutoM02},
                {"1036347", DeviceType.REMstarAutoM02},
                {"1055769", DeviceType.InitiumBasic},
                {"1055812", DeviceType.InitiumBasic},
                {"1017338", DeviceType.BiPAPAutoMatTFNirvana},
                {"1017339", DeviceType.BiPAPAutoMatTFNirvana},
                {"1017340", DeviceType.BiPAPAutoMatTFNirvana},
                {"1017341", DeviceType.BiPAPAutoMatTFNirvana},
                {"1017343", DeviceType.BiPAPAutoMatTFNirvana},
                {"1017356", DeviceType.BiPAPAutoMatTFNirvana},
                {"1017456", DeviceType.BiPAPAutoMatTFNirvana},
                {"1019153", DeviceType.BiPAPAutoMatTFNirvana},
                {"1022850", DeviceType.BiPAPAutoMatTFNirvana},
                {"1022852", DeviceType.BiPAPAutoMatTFNirvana},
                {"1023100", DeviceType.BiPAPAutoMatTFNirvana},
                {"1023103", DeviceType.BiPAPAutoMatTFNirvana},
                {"600M", DeviceType.REMstarAutoM02Classic},
                {"601M", DeviceType.REMstarAutoM02Classic},
                {"602M", DeviceType.REMstarAutoM02Classic},
                {"606M", DeviceType.REMstarAutoM02Classic},
                {"1007216", DeviceType.BiPAPAutoSV},
                {"1007217", DeviceType.BiPAPAutoSV},
                {"1007218", DeviceType.BiPAPAutoSV},
                {"1007219", DeviceType.BiPAPAutoSV},
                {"1013442", DeviceType.BiPAPAutoSV},
                {"1017381", DeviceType.BiPAPAutoSV},
                {"622135", DeviceType.BiPAPAutoSV},
                {"1012986", DeviceType.BiPAPProM02},
                {"1012987", DeviceType.BiPAPProM02},
                {"1012988", DeviceType.BiPAPProM02},
                {"1012989", DeviceType.BiPAPProM02},
                {"1017342", DeviceType.BiPAPProM02},
                {"1017455", DeviceType.BiPAPProM02},
                {"1019152", DeviceType.BiPAPProM02},
                {"1022851", DeviceType.BiPAPProM02},
                {"1023102", DeviceType.BiPAPProM02},
                {"1023184", DeviceType.BiPAPProM02},
                {"1027344", DeviceType.BiPAPProM02},
                {"1036606", DeviceType.BiPAPProM02},
                {"651P", DeviceType.REMstarProWithCFlexP02NirvanaUS},
                {"652P", DeviceType.REMstarProWithCFlexP02NirvanaUS},
                {"655P", DeviceType.REMstarProWithCFlexP02NirvanaUS},
                {"656P", DeviceType.REMstarProWithCFlexP02NirvanaUS},
                {"650P", DeviceType.REMstarProP02NirvanaFraEuro73M02},
                {"651BR", DeviceType.REMstarProP02NirvanaBra},
                {"657P", DeviceType.REMstarProP02NirvanaBra},
                {"1055770", DeviceType.BiPapAutoSVPlusW2},
                {"1055813", DeviceType.BiPapAutoSVPlusW2},
                {"1012885", DeviceType.BiPAPProDEMainMarket},
                {"1014248", DeviceType.BiPAPProDEMainMarket},
                {"1061401", DeviceType.DreamStationBiPAPProP01},
                {"1061402", DeviceType.DreamStationBiPAPProP01},
                {"1061403", DeviceType.DreamStationBiPAPProP01},
                {"1061457", DeviceType.DreamStationBiPAPProP01},
                {"1061420", DeviceType.DreamStationBiPAPProP01},
                {"1061421", DeviceType.DreamStationBiPAPProP01},
                {"1061422", DeviceType.DreamStationBiPAPProP01},
                {"1061423", DeviceType.DreamStationBiPAPProP01},
                {"1096098", DeviceType.DreamStationBiPAPProP01},
                {"1029756", DeviceType.REMstarM02Plus},
                {"1029757", DeviceType.REMstarM02Plus},
                {"1029758", DeviceType.REMstarM02Plus},
                {"1029759", DeviceType.REMstarM02Plus},
                {"1030075", DeviceType.REMstarM02Plus},
                {"1032679", DeviceType.REMstarM02Plus},
                {"1032680", DeviceType.REMstarM02Plus},
                {"1036348", DeviceType.REMstarM02Plus},
                {"2", DeviceType.REMstarM02Plus},
                {"1002816", DeviceType.REMStarProBetaSystemOne},
                {"1002817", DeviceType.REMStarProBetaSystemOne},
                {"1002819", DeviceType.REMStarProBetaSystemOneM02},
                {"1003986", DeviceType.REMStarProBetaSystemOneM02},
                {"1003987", DeviceType.REMStarProBetaSystemOneM02},
                {"1004304", DeviceType.REMStarProBetaSystemOneM02},
                {"1007165", DeviceType.REMStarProBetaSystemOneM02},
                {"1010772", DeviceType.REMStarProBetaSystemOneM02},
                {"1003673", DeviceType.TKRemStarAutoSystemL01BetaC},
                {"622175", DeviceType.TKRemStarAutoSystemL01BetaC},
                {"1019288", DeviceType.REMstarAutoP4},
                {"1005690", DeviceType.BiPAPProM02SystemOne},
                {"1018547", DeviceType.BiPAPProM02SystemOne},
                {"1018846", DeviceType.BiPAPProM02SystemOne},
                {"1024144", DeviceType.BiPAPProM02SystemOne},
                {"1024155", DeviceType.BiPAPProM02SystemOne},
                {"1007381", DeviceType.BiPAPAutoSVAdvanced},
                {"1007382", DeviceType.BiPAPAutoSVAdvanced},
                {"1007491", DeviceType.BiPAPAutoSVAdvanced},
                {"1009007", DeviceType.BiPAPAutoSVAdvanced},
                {"1010222", DeviceType.BiPAPAutoSVAdvanced},
                {"1010970", DeviceType.BiPAPAutoSVAdvanced},
                {"1013443", DeviceType.BiPAPAutoSVAdvanced},
                {"1014572", DeviceType.BiPAPAutoSVAdvanced},
                {"1022853", DeviceType.BiPAPAutoSVAdvanced},
                {"1023104", DeviceType.BiPAPAutoSVAdvanced},
                {"500M", DeviceType.REMstarAutoPlusM02},
                {"501M", DeviceType.REMstarAutoPlusM02},
                {"502M", DeviceType.REMstarAutoPlusM02},
                {"504M", DeviceType.REMstarAutoPlusM02},
                {"506M", DeviceType.REMstarAutoPlusM02},
                {"551P", DeviceType.REMstarAutoM02NirvanaUS},
                {"551BR", DeviceType.REMstarAutoM02NirvanaUS},
                {"552P", DeviceType.REMstarAutoM02NirvanaUS},
                {"554P", DeviceType.REMstarAutoM02NirvanaUS},
                {"555P", DeviceType.REMstarAutoM02NirvanaUS},
                {"556P", DeviceType.REMstarAutoM02NirvanaUS},
                {"557P", DeviceType.REMstarAutoM02NirvanaUS},
                {"550P", DeviceType.REMstarAutoM02NirvanaFraMex},
                {"301M", DeviceType.REMstarAutoM02ForAPS},
                {"510M", DeviceType.REMstarAutoM02ForAPS},
                {"511M", DeviceType.REMstarAutoM02ForAPS},
                {"1001946", DeviceType.REMstarProWithCFlexM02},
                {"1001947", DeviceType.REMstarProWithCFlexM02},
                {"1002155", DeviceType.REMstarProWithCFlexM02},
                {"1017453", DeviceType.REMstarProWithCFlexM02},
                {"1017454", DeviceType.REMstarProWithCFlexM02},
                {"1017475", DeviceType.REMstarProWithCFlexM02},
                {"1017476", DeviceType.REMstarProWithCFlexM02},
                {"1017477", DeviceType.REMstarProWithCFlexM02},
                {"1017478", DeviceType.REMstarProWithCFlexM02},
                {"1017480", DeviceType.REMstarProWithCFlexM02},
                {"1017481", DeviceType.REMstarProWithCFlexM02},
                {"1024176", DeviceType.REMstarProWithCFlexM02},
                {"1024177", DeviceType.REMstarProWithCFlexM02},
                {"1036338", DeviceType.REMstarProWithCFlexM02},
                {"1024133", DeviceType.REMstarAutoPlusP4},
                {"1024196", DeviceType.REMstarAutoPlusP4},
                {"1008804", DeviceType.REMstarProBetaSystemOneC},
                {"1008805", DeviceType.REMstarProBetaSystemOneC},
                {"1010248", DeviceType.REMstarProBetaSystemOneC},
                {"1010292", DeviceType.REMstarProBetaSystemOneC},
                {"1012657", DeviceType.REMstarProBetaSystemOneC},
                {"1013458", DeviceType.REMstarProBetaSystemOneC},
                {"100M", DeviceType.RemStarAutoSunriseMainMarket},
                {"100S", DeviceType.RemStarAutoSunriseMainMarket},
                {"101M", DeviceType.RemStarAutoSunriseMainMarket},
                {"101S", DeviceType.RemStarAutoSunriseMainMarket},
                {"106M", DeviceType.RemStarAutoSunriseMainMarket},
                {"CA101S", DeviceType.RemStarAutoSunriseMainMarket},
                {"DS100S", DeviceType.RemStarAutoSunriseMainMarket},
                {"DS100SH", DeviceType.RemStarAutoSunriseMainMarket},
                {"1005897", DeviceType.REMstarAutoMatTFAdoxSA},
                {"1005659", DeviceType.REMstarAutoMatTFIn},
                {"1005710", DeviceType.BiPaproAdoxSA},
                {"1005960", DeviceType.BiPaproAdoxSA},
                {"1006064", DeviceType.BiPaproAdoxSA},
                {"1008004", DeviceType.BiPaproAdoxSA},
                {"1010221", DeviceType.BiPaproAdoxSA},
                {"1012668", DeviceType.BiPaproAdoxSA},
                {"1013444", DeviceType.BiPaproAdoxSA},
                {"1013464", DeviceType.BiPaproAdoxSA},
                {"1013575", DeviceType.BiPaproAdoxSA},
                {"1036342", DeviceType.BiPaproAdoxSA},
                {"200M", DeviceType.REMstarProWithCFlexPlusAlphaM02},
                {"201M", DeviceType.REMstarProWithCFlexPlusAlphaM02},
                {"206M", DeviceType.REMstarProWithCFlexPlusAlphaM02},
                {"251P", DeviceType.REMstarProWithCFlexPlusAlphaP02NirvanaUS},
                {"251BR", DeviceType.REMstarProWithCFlexPlusAlphaP02NirvanaUS},
                {"255P", DeviceType.REMstarProWithCFlexPlusAlphaP02NirvanaUS},
                {"257P", DeviceType.REMstarProWithCFlexPlusAlphaP02NirvanaUS},
                {"250P", DeviceType.REMstarProWithCFlexPlusAlphaP02NirvanaFRAEuro71},
                {"1009586", DeviceType.BiPAPAutoSVProPlusMatTF},
                {"1009587", DeviceType.BiPAPAutoSVProPlusMatTF},
                {"1009701", DeviceType.BiPAPAutoSVProPlusMatTF},
                {"1009871", DeviceType.BiPAPAutoSVProPlusMatTF},
                {"1010229", DeviceType.BiPAPAutoSVProPlusMatTF},
                {"1013715", DeviceType.BiPAPAutoSVProPlusMatTF},
                {"1018211", DeviceType.BiPAPAutoSVProPlusMatTF},
                {"1018402", DeviceType.BiPAPAutoSVProPlusMatTF},
                {"1036341", DeviceType.BiPAPAutoSVProPlusMatTF},
                {"150P", DeviceType.BiPAPAutoSVPlusP02Nirvana},
                {"151P", DeviceType.BiPAPAutoSVPlusP02Nirvana},
                {"151BR", DeviceType.BiPAPAutoSVPlusP02Nirvana},
                {"157P", DeviceType.BiPAPAutoSVPlusP02Nirvana},
                {"1011497", DeviceType.LoActSingleLevelLamis},
                {"1020923", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"1020924", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"1020925", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"1020926", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"1021345", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"1021346", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"1021347", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"1021348", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"1024124", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"1024131", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"1025178", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"1025179", DeviceType.BiPAPAutoSVAdvancedWNirvana},
                {"400M", DeviceType.REMstarAutoP02},
                {"401M", DeviceType.REMstarAutoP02},
                {"402M", DeviceType.REMstarAutoP02},
                {"404M", DeviceType.REMstarAutoP02},
                {"406M", DeviceType.REMstarAutoP02},
                {"355P", DeviceType.REMstarAutoP02Nirvana},
                {"451P", DeviceType.REMstarAutoP02Nirvana},
                {"451BR", DeviceType.REMstarAutoP02Nirvana},
                {"452P", DeviceType.REMstarAutoP02Nirvana},
                {"454P", DeviceType.REMstarAutoP02Nirvana},
                {"456P", DeviceType.REMstarAutoP02Nirvana},
                {"457P", DeviceType.REMstarAutoP02Nirvana},
                {"450P", DeviceType.REMstarAutoP02NirvanaFraEuroMex},
                {"1005961", DeviceType.BiPAPProAdoxSA},
                {"1006169", DeviceType.BiPAPProAdoxSA},
                {"1006171", DeviceType.BiPAPProAdoxSA},
                {"1008003", DeviceType.BiPAPProAdoxSA},
                {"1010220", DeviceType.BiPAPProAdoxSA},
                {"1010924", DeviceType.BiPAPProAdoxSA},
                {"1011079", DeviceType.BiPAPProAdoxSA},
                {"1012257", DeviceType.BiPAPProAdoxSA},
                {"1013465", DeviceType.BiPAPProAdoxSA},
                {"1013518", DeviceType.BiPAPProAdoxSA},
                {"1014438", DeviceType.BiPAPProAdoxSA},
                {"1019485", DeviceType.BiPAPProAdoxSA},
                {"1020138", DeviceType.BiPAPProAdoxSA},
                {"1022849", DeviceType.BiPAPProAdoxSA},
                {"1023101", DeviceType.BiPAPProAdoxSA},
                {"1029042", DeviceType.BiPAPProAdoxSA},
                {"403M", DeviceType.REMstarAutoP02ForAPS},
                {"SE2010", DeviceType.SmartEvoForAPS},
                {"SE2010AC", DeviceType.SmartEvoForAPS},
                {"SE2010CA", DeviceType.SmartEvoForAPS},
                {"SE2010DE", DeviceType.SmartEvoForAPS},
                {"SE2010IN", DeviceType.SmartEvoForAPS},
                {"SE2010JP", DeviceType.SmartEvoForAPS},
                {"SE2020DE", DeviceType.SmartEvoForAPS},
                {"1012616", DeviceType.SmartEvoP4},
                {"1012617", DeviceType.SmartEvoP4},
                {"1012630", DeviceType.SmartEvoP4},
                {"1012631", DeviceType.SmartEvoP4},
                {"1000705", DeviceType.REMstarAutoInSummitP03},
                {"622093", DeviceType.REMstarAutoInSummitP03},
                {"622131", DeviceType.REMstarAutoInSummitP03},
                {"622191", DeviceType.REMstarAutoInSummitP03},
                {"1067255", DeviceType.DreamStationAutoP02},
                {"1074683", DeviceType.DreamStationAutoP02},
                {"1076458", DeviceType.DreamStationAutoP02},
                {"1074851", DeviceType.DreamStationAutoP02},
                {"1074850", DeviceType.DreamStationAutoP02USA},
                {"HL554HS", DeviceType.EverFlowPlusHighStart},
                {"HL554S", DeviceType.EverFlowPlusHighStart},
                {"HL454S", DeviceType.EverFlowNoFitting},
                {"561CA", DeviceType.DreamStation},
                {"561P", DeviceType.DreamStation},
                {"561CABT", DeviceType.DreamStation},
                {"560P", DeviceType.DreamStationGsdt},
                {"560PBT", DeviceType.DreamStationGsdt},
                {"562P", DeviceType.DreamStationGo},
                {"566P", DeviceType.DreamStationGo},
                {"565P", DeviceType.DreamStationGo},
                {"564P", DeviceType.DreamStationGoGsdt},
                {"568P", DeviceType.DreamStationBiPAP},
                {"221P", DeviceType.DreamStationASVWakeMainMarket},
                {"221CA", DeviceType.DreamStationASVWakeMainMarket},
                {"227P", DeviceType.DreamStationASVWakeMainMarket},
                {"229P", DeviceType.DreamStationASVWakeMainMarket},
                {"220P", DeviceType.DreamStationASVWakeMainMarketGsdt},
                {"171P", DeviceType.BiPAPAutoSVPlusMainMarket},
                {"461CA", DeviceType.REMstarProWithCFlexPlusAlphaP02M02},
                {"469P", DeviceType.REMstarProWithCFlexPlusAlphaP02M02},
                {"461CABT", DeviceType.REMstarProWithCFlexPlusAlphaP02M02},
                {"460PBT", DeviceType.REMstarProWithCFlexPlusAlphaP02M02GsdtPress},
                {"460P", DeviceType.REMstarProWithCFlexPlusAlphaP02M02GsdtPress},
                {"465P", DeviceType.REMstarProWithCFlexPlusAlphaP02M02Press},
                {"661P", DeviceType.REMstarProWithCFlexPlusAlphaP03M02},
                {"661CA", DeviceType.REMstarProWithCFlexPlusAlphaP03M02},
                {"661CABT", DeviceType.REMstarProWithCFlexPlusAlphaP03M02},
                {"660P", DeviceType.REMstarProWithCFlexPlusAlphaP03Gsdt},
                {"660PBT", DeviceType.REMstarProWithCFlexPlusAlphaP03Gsdt},
                {"667P", DeviceType.REMstarProWithCFlexPlusAlphaP03},
                {"669P", DeviceType.REMstarProWithCFlexPlusAlphaP03},
                {"761P", DeviceType.REMstarAutoP02M02},
                {"761CA", DeviceType.REMstarAutoP02M02},
                {"762P", DeviceType.REMstarAutoP02M02},
                {"765P", DeviceType.REMstarAutoP02M02},
                {"766P", DeviceType.REMstarAutoP02M02},
                {"761CABT", DeviceType.REMstarAutoP02M02},
                {"760P", DeviceType.REMstarAutoP02M02Gsdt},
                {"760PBT", DeviceType.REMstarAutoP02M02Gsdt},
                {"767P", DeviceType.REMstarAutoP02M02Int},
                {"769P", DeviceType.REMstarAutoP02M02Int},
                {"261P", DeviceType.REMstarP02M02},
                {"261CA", DeviceType.REMstarP02M02},
                {"267P", DeviceType.REMstarP02M02},
                {"269P", DeviceType.REMstarP02M02},
                {"260P", DeviceType.REMstarP02M02GsdtAppInter},
                {"464P", DeviceType.REMstarP02M02ForAPS},
                {"365P", DeviceType.REMstarP02ForAPS},
                {"462P", DeviceType.REMstarProWithCFlexPlusAlphaP02M02ForAPS},
                {"466P", DeviceType.REMstarProWithCFlexPlusAlphaP02M02ForAPS},
                {"467P", DeviceType.REMstarProWithCFlexPlusAlphaP02M02ForAPS},
                {"461P", DeviceType.REMstarProWithCFlexPlusAlphaP02M02ForAPSInt},
                {"1074684", DeviceType.BiPAPAutoSVAdvancedP04Ntvna},
                {"1074685", DeviceType.BiPAPAutoSVAdvancedP04Ntvna},
                {"1074847", DeviceType.BiPAPAutoSVAdvancedP04Ntvna},
                {"1076473", DeviceType.BiPAPAutoSVAdvancedP04Ntvna},
                {"1074849", DeviceType.BiPAPAutoSVAdvancedP04Ntvna},
                {"966P", DeviceType.BiPAPAutoSVPlusWSWNirvana},
                {"967P", DeviceType.BiPAPAutoSVPlusWSWNirvana},
                {"961CA", DeviceType.BiPAPAutoSVPlusWSWNirvana},
                {"960P", DeviceType.BiPAPAutoSVPlusWASWGsdtBTvna},
                {"961P", DeviceType.BiPAPAutoSVPlusWSWNirvanaGsdt},
                {"962P", DeviceType.BiPAPAutoSVPlusWSWNirvanaGsdt},
                {"965P", DeviceType.BiPAPAutoSVPlusWSWNirvanaGsdt},
                {"969P", DeviceType.BiPAPAutoSVPlusWSWNirvanaGsdt},
                {"1160P", DeviceType.DreamStationBiPAPP04V23AVAPSAEBla},
                {"1167P", DeviceType.DreamStationBiPAPP04V23AVAPSAEBla},
                {"1169P", DeviceType.DreamStationBiPAPP04V23AVAPSAEBla},
                {"1161T", DeviceType.DreamStationBiPAPP04V23AVAPSAEBla},
                {"1161PL", DeviceType.DreamStationBiPAPP04V23AVAPSAEBla},
                {"1165T", DeviceType.DreamStationBiPAPP04V23AVAPSAEBla},
                {"1161K", DeviceType.DreamStationBiPAPP04V23AVAPSAEBla},
                {"1161P", DeviceType.DreamStationBiPAPP04V23AVAPSAE},
                {"861P", DeviceType.DreamStationBiPAPStB},
                {"1060P", DeviceType.DreamStationBiPAPP01SFPrsp},
                {"1067P", DeviceType.DreamStationBiPAPP01SFPrsp},
                {"1069P", DeviceType.DreamStationBiPAPP01SFPrsp},
                {"1061T", DeviceType.DreamStationBiPAPP01SFPrsp},
                {"1065T", DeviceType.DreamStationBiPAPP01SFPrsp},
                {"1061PL", DeviceType.DreamStationBiPAPP01SFPrspZNa},
                {"1061P", DeviceType.DreamStationBiPAPP01SF},
                {"1109577", DeviceType.DreamStationCPAPPro200P},
                {"1109588", DeviceType.DreamStationCPAPPro200P},
                {"1109589", DeviceType.DreamStationCPAPPro200P},
                {"1109590", DeviceType.DreamStationCPAPPro200P},
                {"1109591", DeviceType.DreamStationCPAPPro200P},
                {"1109593", DeviceType.DreamStationCPAPPro200P},
                {"1109592", DeviceType.DreamStationCPAPProCA200P},
                {"1109594", DeviceType.DreamStationCPAPProBTA200P},
                {"1109595", DeviceType.DreamStationCPAPProBTA},
                {"1109596", DeviceType.DreamStationCPAPProBTA},
                {"1109597", DeviceType.DreamStationCPAPProBTA},
                {"1109598", DeviceType.DreamStationCPAPProBTA},
                {"1109599", DeviceType.DreamStationCPAPProBTA},
                {"1109600", DeviceType.DreamStationCPAPProBTA},
                {"1109601", DeviceType.DreamStationCPAPProBTA},
                {"200V", DeviceType.DreamStationBiPAPSVDst200},
                {"201V", DeviceType.DreamStationBiPAPSVDst200},
                {"201VCA", DeviceType.DreamStationBiPAPSVDst200},
                {"207V", DeviceType.DreamStationBiPAPSVDst200},
                {"209V", DeviceType.DreamStationBiPAPSVDst200},
                {"100V", DeviceType.DreamStationBiPAPSVDst100},
                {"101V", DeviceType.DreamStationBiPAPSVDst100},
                {"107V", DeviceType.DreamStationBiPAPSVDst100},
                {"109V", DeviceType.DreamStationBiPAPSVDst100},
                {"402V", DeviceType.DreamStationBiPAPSVDst400},
                {"501VCA", DeviceType.DreamStationBiPAPSVDst500},
                {"501V", DeviceType.DreamStationBiPAPSVDst500},
                {"502V", DeviceType.DreamStationBiPAPSVDst500},
                {"507V", DeviceType.DreamStationBiPAPSVDst500},
                {"509V", DeviceType.DreamStationBiPAPSVDst500},
                {"520P", DeviceType.DreamStationASVPP04V23AAA},
                {"521CA", DeviceType.DreamStationASVPP04V23AAA},
                {"960T", DeviceType.DreamStationCPAPPro200T},
                {"961TCA", DeviceType.DreamStationCPAPProCal200T},
                {"966T", DeviceType.DreamStationCPAPProCal200T},
                {"967T", DeviceType.DreamStationCPAPProCal200T},
                {"969T", DeviceType.DreamStationCPAPProCal200T},
                {"961T", DeviceType.DreamStationCPAPProBTALmd},
                {"962T", DeviceType.DreamStationCPAPProBTALmd},
                {"965T", DeviceType.DreamStationCPAPProBTALmd},
                {"400X130", DeviceType.REMstarAutoP02M02_003_004},
                {"400X160", DeviceType.REMstarAutoP02M02_003_004},
                {"400X170", DeviceType.REMstarAutoP02M02_003_004},
                {"400X180", DeviceType.REMstarAutoP02M02_003_004},
                {"500X120", DeviceType.REMstarAutoPlusM02_002_003},
                {"500X150", DeviceType.REMstarAutoPlusM02_002_003},
                {"500X130", DeviceType.REMstarAutoPlusM02_003_004},
                {"500X160", DeviceType.REMstarAutoPlusM02_003_004},
                {"500X170", DeviceType.REMstarAutoPlusM02_003_004},
                {"500X180", DeviceType.REMstarAutoPlusM02_003_004},
                {"500X110", DeviceType.REMstarAutoPlusM02_002_004},
                {"501X140", DeviceType.REMstarAutoPlusM02_2_3_4},
                {"600X120", DeviceType.REMstarAutoM02_002_003},
                {"600X150", DeviceType.REMstarAutoM02_002_003},
                {"600X170", DeviceType.REMstarAutoM02_003_004},
                {"600X180", DeviceType.REMstarAutoM02_003_004},
                {"200X120", DeviceType.REMstarProWithCflexPlusM02_004},
                {"200X150", DeviceType.REMstarProWithCflexPlusM02_004},
                {"200X170", DeviceType.REMstarProWithCflexPlusM02_004},
                {"200X180", DeviceType.REMstarProWithCflexPlusM02_004},
                {"700X120", DeviceType.REMstarM02Plus_002_004},
                {"700X130", DeviceType.REMstarM02Plus_002_004},
                {"700X140", DeviceType.REMstarM02Plus_002_004},
                {"700X150", DeviceType.REMstarM02Plus_002_004},
                {"700X160", DeviceType.REMstarM02Plus_002_004},
                {"700X170", DeviceType.REMstarM02Plus_003_004},
                {"700X180", DeviceType.REMstarM02Plus_003_004},
                {"400X110", DeviceType.REMstarAutoP02M02_002},
                {"200X110", DeviceType.REMstarProWithCflexPlusM02_002},
                {"600X110", DeviceType.REMstarAutoM02_002},
                {"700X110", DeviceType.REMstarM02Plus_002},
                {"400X140", DeviceType.REMstarAutoP02M02_003},
                {"400X150", DeviceType.REMstarAutoP02M02_002_003},
                {"400X120", DeviceType.REMstarAutoP02M02_002_004},
                {"500X140", DeviceType.REMstarAutoPlusM02_002},
                {"900X110", DeviceType.SleepStyle900_002},
                {"900X120", DeviceType.SleepStyle900_002_004},
                {"900X160", DeviceType.SleepStyle900_002_004},
                {"900X130", DeviceType.SleepStyle900_002_004},
                {"900X140", DeviceType.SleepStyle900_002_004},
                {"900X170", DeviceType.SleepStyle900_002_004},
                {"900X180", DeviceType.SleepStyle900_002_004},
                {"900X150", DeviceType.SleepStyle900_002_004_005},
                {"900X190", DeviceType.SleepStyle900_002_004_005},
                {"401X150", DeviceType.REMstarAutoM02_2_3_4},
                {"400G110", DeviceType.REMstarM02_002_004A_004},
                {"400G150", DeviceType.REMstarM02_002_004A_004},
                {"400G190", DeviceType.REMstarM02_002_004A_004},
                {"400G130", DeviceType.REMstarM02_002_004A_004},
                {"400G140", DeviceType.REMstarM02_002_004A_004},
                {"500G110", DeviceType.REMstarPlusM02_002_003_004},
                {"500G150", DeviceType.REMstarPlusM02_002_003_004},
                {"500G190", DeviceType.REMstarPlusM02_002_003_004},
                {"500G130", DeviceType.REMstarPlusM02_002_003_004},
                {"500G140", DeviceType.REMstarPlusM02_002_003_004},
                {"1125X150", DeviceType.REMstarM02_002_004A_005},
                {"1125X190", DeviceType.REMstarM02_002_004A_005},
                {"1125X210", DeviceType.REMstarM02_002_004A_005},
                {"1130X110", DeviceType.REMstarAutoM02_002_004},
                {"1130X200", DeviceType.REMstarAutoM02_002_004},
                {"1130X210", DeviceType.REMstarAutoM02_002_004},
                {"1130X120", DeviceType.REMstarAutoM02_002_004_005},
                {"1130X150", DeviceType.REMstarAutoM02_002_004_005},
                {"1130X190", DeviceType.REMstarAutoM02_002_004_005},
                {"1130X140", DeviceType.REMstarAutoM02_002_004_005},
                {"1130X170", DeviceType.REMstarAutoM02_002_004_005},
                {"1130X180", DeviceType.REMstarAutoM02_002_004_005},
                {"1131X150", DeviceType.REMstarProWithCFlexPlusM02_004_005},
                {"1131X190", DeviceType.REMstarProWithCFlexPlusM02_004_005},
                {"1131X160", DeviceType.REMstarProWithCFlexPlusM02_004_005},
                {"1131X170", DeviceType.REMstarProWithCFlexPlusM02_004_005},
                {"1131X180", DeviceType.REMstarProWithCFlexPlusM02_004_005},
                {"1025X150", DeviceType.REMstarAutoP02M02_002_005},
                {"1025X190", DeviceType.REMstarAutoP02M02_002_005},
                {"1025X130", DeviceType.REMstarAutoP02M02_002_005},
                {"1025X170", DeviceType.REMstarAutoP02M02_002_005},
                {"1025X210", DeviceType.REMstarAutoP02M02_002_005},
                {"1030X110", DeviceType.DreamStationAPAP_002_004_005},
                {"1030X140", DeviceType.DreamStationAPAP_002_004_005},
                {"1030X200", DeviceType.DreamStationAPAP_002_004_005},
                {"1030X220", DeviceType.DreamStationAPAP_002_004_005},
                {"1030X150", DeviceType.DreamStationAPAP_002_004_005_007},
                {"1030X170", DeviceType.DreamStationAPAP_002_004_005_007},
                {"1030X180", DeviceType.DreamStationAPAP_002_004_005_007},
                {"1030X190", DeviceType.DreamStationAPAP_002_004_005_007},
                {"1030X280", DeviceType.DreamStationAPAPGermany_002_005_007_008},
                {"1130X230", DeviceType.DreamStationBIPAP_002_005_007_008},
                {"1130X250", DeviceType.DreamStationBIPAP_002_005_008},
                {"1130X260", DeviceType.DreamStationBIPAP_002_007_008},
                {"1130X270", DeviceType.DreamStationBIPAPGermany_002_005_007_008},
                {"1130X240", DeviceType.DreamStationBIPAP_005_007_008},
                {"1111153", DeviceType.DreamStationBIPAPWithAVAPSAndAAM},
                {"1130X130", DeviceType.DreamStationBIPAPAAM_002_005_007}
            };

            // A new dictionary is returned on each call. A caller may add or remove pairs without
            // changing what later calls, or GetDeviceDescriptionByUnitModel, see.
            return unitModels;
        }

        /// <summary>
        /// Turns a unit model code into a description string by looking it up in GetUnitModels and
        /// converting the resulting DeviceType to a string. The input is upper-cased first, so
        /// "761ca" finds the "761CA" entry and returns the string form of REMstarAutoP02M02. Any
        /// code not in the table yields the string form of DeviceType.Unknown rather than an error.
        /// So does any exception raised while building or searching the table. Only a null or empty
        /// argument makes the method throw.
        /// </summary>
        public static String GetDeviceDescriptionByUnitModel(String unitModel)
        {
            // Null and empty are rejected before the table is built. A string of spaces passes
            // this check, upper-cases to itself, finds no key and ends as Unknown.
            if (String.IsNullOrEmpty(unitModel))
            {
                // The exception carries only the parameter name, and the same type is thrown for
                // the empty string as for null.
                throw new ArgumentNullException("unitModel");
            }

            // Fallback result, kept when the code is absent or the lookup fails, so there is
            // always a DeviceType value to convert at the end.
            DeviceType unitModelDescription = DeviceType.Unknown;
            // The try covers both building the dictionary and searching it. A failure in either
            // step is caught below and not passed to the caller, which then receives the Unknown
            // description instead.
            try
            {
                // The full unit-model dictionary is built again on every call to this method, with
                // no result kept between calls.
                var unitModels = GetUnitModels();

                // ToUpper applies the current culture's casing rules, whereas the category lookup
                // uses ToUpperInvariant. The code is upper-cased once for this check and again for
                // the read below, and both calls produce the same key.
                if (unitModels.ContainsKey(unitModel.ToUpper()))
                {
                    // Reached only when the key is present, so the indexer cannot raise
                    // KeyNotFoundException here. For example, "100s" becomes "100S" and gives
                    // RemStarAutoSunriseMainMarket.
                    unitModelDescription = unitModels[unitModel.ToUpper()];
                }
            }
            catch (global::System.Exception ex)
            {
                // Passes Log.LogInfo a label naming this method, the caught exception and the type
                // that declares the current method, which is LookupTables. Execution then
                // continues with unitModelDescription still Unknown, so a failed lookup and an
                // unlisted code return the same string.
                Log.LogInfo("Error (GetDeviceDescriptionByUnitModel)", ex, MethodInfo.GetCurrentMethod().DeclaringType);
            }

            // TypeDescriptor supplies the converter registered for DeviceType. Both a found value
            // and the Unknown fallback go through this same conversion, so the caller always
            // receives a string produced by that converter, never the DeviceType value itself.
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(DeviceType));
            // The converted string is the method's whole result. Callers that need the DeviceType
            // value itself can index GetUnitModels directly instead.
            return converter.ConvertToString(unitModelDescription);

        }

        /// <summary>
        /// Returns a fresh one-element list holding DEVICECODE_OMNILAB. Each call allocates a new
        /// list, so a caller that adds to it does not change what the next call returns.
        /// </summary>
        public static List<String> GetNonRxDeviceList()
        {
            // The element comes from the constant, so editing that constant is the one place that
            // changes this list's content.
            return new List<String>() { DEVICECODE_OMNILAB };
        }

        /// <summary>
        /// Maps integer keys from 40 to 400 in steps of 5 to intended-leak values from 17 to 53, 73
        /// pairs in all. Each key is ten times a pressure key of GetIntendedLeakAtPressure and
        /// carries the same value, so key 125 gives 30 just as pressure 12.5 does. Values never
        /// decrease as the key rises, and neighbouring keys often share a value: 70 and 75 both
        /// give 23, and 260 and 265 both give 43. The two tables must be edited together to stay in
        /// step.
        /// </summary>
        public static Dictionary<Int32, Int32> GetIntendedLeakTable()
        {
            // Only keys that are multiples of 5 within this range exist. A caller using the
            // indexer with 42 or 405 gets KeyNotFoundException, while TryGetValue lets it handle
            // the miss. The dictionary is new per call, so a caller may change it freely.
            return new Dictionary<Int32, Int32> { {40,17},{45,18},{50,19},{55,20},{60,21},{65,22},{70,23},{75,23},{80,24},{85,25},{90,25},{95,26},{100,27},{105,27},{110,28},
                                                  {115,29},{120,29},{125,30},{130,30},{135,31},{140,32},{145,32},{150,33},{155,33},{160,34},{165,34},{170,35},{175,35},
                                                  {180,36},{185,36},{190,37},{195,37},{200,38},{205,38},{210,39},{215,39},{220,40},{225,40},{230,41},{235,41},{240,41},
                                                  {245,42},{250,42},{255,43},{260,43},{265,43},{270,44},{275,44},{280,45},{285,45},{290,45},{295,46},{300,46},{305,47},
                                                  {310,47},{315,47},{320,48},{325,48},{330,48},{335,49},{340,49},{345,49},{350,50},{355,50},{360,51},{365,51},{370,51},
                                                  {375,52},{380,52},{385,52},{390,53},{395,53},{400,53}
                                                } ;
        }

        /// <summary>
        /// Looks a pressure up in a table keyed by Single and returns the matching intended-leak
        /// value by direct indexing. Keys run from 4 to 40 in steps of 0.5 and carry the same 73
        /// values as GetIntendedLeakTable, so 12.5 gives 30 and 24 gives 41. The match is exact
        /// equality on the float, with no rounding or interpolation. Any pressure outside the range
        /// or off the half-step grid, such as 3.5, 7.25 or 41, throws KeyNotFoundException to the
        /// caller.
        /// </summary>
        public static Int32 GetIntendedLeakAtPressure(Single pressure)
        {
            // Multiples of 0.5 are exactly representable as Single, so a literal such as 7.5f
            // equals its key. A pressure produced by arithmetic can differ in its last bits and
            // miss even though it prints as 7.5; rounding such a value to the nearest half step
            // before the call keeps it on the grid. The dictionary is built, indexed once and
            // discarded on each call.
            return new Dictionary<Single, Int32> { {4,17},{4.5f,18},{5,19},{5.5f,20},{6,21},{6.5f,22},{7,23},{7.5f,23},{8,24},{8.5f,25},{9,25},{9.5f,26},{10,27},{10.5f,27},{11,28},
                                      {11.5f,29},{12,29},{12.5f,30},{13,30},{13.5f,31},{14,32},{14.5f,32},{15,33},{15.5f,33},{16,34},{16.5f,34},{17,35},{17.5f,35},
                                      {18,36},{18.5f,36},{19,37},{19.5f,37},{20,38},{20.5f,38},{21,39},{21.5f,39},{22,40},{22.5f,40},{23,41},{23.5f,41},{24,41},
                                      {24.5f,42},{25,42},{25.5f,43},{26,43},{26.5f,43},{27,44},{27.5f,44},{28,45},{28.5f,45},{29,45},{29.5f,46},{30,46},{30.5f,47},
                                      {31,47},{31.5f,47},{32,48},{32.5f,48},{33,48},{33.5f,49},{34,49},{34.5f,49},{35,50},{35.5f,50},{36,51},{36.5f,51},{37,51},
                                      {37.5f,52},{38,52},{38.5f,52},{39,53},{39.5f,53},{40,53}
                                    } [pressure];
        }

        /// <summary>
        /// Always returns a new, empty list of DALFeature. A caller enumerating it sees zero items,
        /// and changes made to it are not seen by later calls.
        /// </summary>
        public static IList<DALFeature> GetFeatureSets()
        {
            // Nothing is added before return, so Count is 0 on every call.
            return new List<DALFeature>();
        }

        /// <summary>
        /// Returns a new list of four upper-case three-letter country codes. Membership checks with
        /// List&lt;string&gt;.Contains use ordinal, case-sensitive equality, so a code must be
        /// supplied in the same upper-case form to be found.
        /// </summary>
        public static IList<string> CustomMessagesNotSupportedCountries()
        {
            // The codes are CHN, MAC, HKG and JPN, in that order.
            return new List<string>() { "CHN", "MAC", "HKG", "JPN" };
        }

        /// <summary>
        /// Returns a dictionary of 36 named device variants, built anew on each call. Each variant
        /// has a DeviceFeatureInfo giving a DeviceId and three UDF version numbers, and every entry
        /// sets UDFVersion 0x03 and IsPatientMessagesSupported true. By version, entries fall into
        /// three groups. DeviceIds 121 to 139 and 157 use family 0x00 with content 0x06. DeviceIds
        /// 154 to 156 use family 0x05 with content 0x03. DeviceIds 160 to 174 use family 0x03 with
        /// content 0x06.
        /// </summary>
        public static Dictionary<string, DeviceFeatureInfo> GetDeviceFeatureSupport()
        {
            // Keys are matched by the default ordinal, case-sensitive comparer, so "Nirvana_ASV"
            // finds DeviceId 155 while "nirvana_asv" finds nothing. The initializer's Add throws
            // on a repeated key, so a new variant needs an unused name. DeviceId values are
            // distinct among the entries as written, but the dictionary does not enforce this;
            // only the entries keep ids unique.
            Dictionary<string, DeviceFeatureInfo> deviceFeatures = new Dictionary<string, DeviceFeatureInfo>()
                                                                       {
                                                                           {
                                                                               "REMstarProWithCFlexPlusNirvana_Low",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 121,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarAutoWithAFlexNirvana_Full",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 122,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarAutoWithAFlexNirvana_Partial",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 123,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarAutoWithAFlexNirvana_Full_US",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 124,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarAutoWithPFlexNirvana",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 125,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "BiPapProBiFlexNirvana_EzStart",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 126,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "BiPapProBiFlexNirvana",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 127,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarPlusNirvana",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 128,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "BiPapAutoBiFlexNirvana_EzStart",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 129,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "BiPapAutoBiFlexNirvana",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 130,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarProWithCFlexPlusNirvana_Full_US",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 131,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarPlusNirvana_US",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 132,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "BiPapProBiFlexNirvana_EzStart_US",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 133,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "BiPapAutoBiFlexNirvana_EzStart_US",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 134,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarProWithCFlexPlusNirvana_Full",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 136,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarProWithCFlexPlusNirvana_Medium",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 137,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarProWithCFlexPlusNirvana_Full_CA",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 138,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarAutoWithAFlexNirvana_Partial_FRA",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 139,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "Nirvana_ASV_US",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 154,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x05,
                                                                                       UDFFamilyContentVersion = 0x03,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "Nirvana_ASV",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 155,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x05,
                                                                                       UDFFamilyContentVersion = 0x03,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "Nirvana_ASV_Int",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 156,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x05,
                                                                                       UDFFamilyContentVersion = 0x03,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "REMstarProWithCFlexPlusAutoTrialNirvana_Int",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 157,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x00,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_BiPAP_AVAPS_25cm",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 160,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_BiPAP_AVAPS_30cm",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 161,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_BiPAP_AVAPS_30cm_wAAM",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 162,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_BiPAP_AVAPS_30cm_wAVAPS_AE",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 163,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_BiPAP_ST_25cm",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 164,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_BiPAP_ST_30cm",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 165,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_BiPAP_ST_30cm_wAAM",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 166,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_BiPAP_ST_30cm_DEU",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 167,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_AVAPS_Draravo",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 168,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_AVAPS_CyvaLio",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 169,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_AVAPS_ALDAVEX",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 170,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_Synchrony_AVAPS",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 171,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_AVAPS_SydaRia",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 172,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               },
                                                                           {
                                                                               "DreamStation_Vent_BiPAP_ST_30cm_wAAM_DEU",
                                                                               new DeviceFeatureInfo
                                                                                   {
                                                                                       DeviceId = 174,
                                                                                       UDFVersion = 0x03,
                                                                                       UDFFamilyVersion = 0x03,
                                                                                       UDFFamilyContentVersion = 0x06,
                                                                                       IsPatientMessagesSupported = true
                                                                                   }
                                                                               }
                                                                       };

            // The caller receives its own dictionary, and the DeviceFeatureInfo objects inside it
            // are created by this call as well.
            return deviceFeatures;
        }

        /// <summary>
        /// Row type for the DBID table. As a private struct it is used only inside this class. Its
        /// default value has DBID 0 and null Mode and ModeAttribute, which is what FirstOrDefault
        /// yields on a miss. No table row uses DBID 0, so a default value cannot be mistaken for a
        /// real row by its DBID.
        /// </summary>
        private struct ModeInfo
        {
            /// <summary>
            /// The key searched by GetModeAndModeAttributeFromDBID. Table rows use the values 1
            /// through 50, each once.
            /// </summary>
            public int DBID { get; set; }

            /// <summary>
            /// Mode name. The empty string in the DBID 11 row and the null in a default value both
            /// reach callers as the empty string.
            /// </summary>
            public string Mode { get; set; }

            /// <summary>
            /// Attribute name: the literal "None" where a row has no attribute, except DBID 11,
            /// whose value is the empty string.
            /// </summary>
            public string ModeAttribute { get; set; }
        }
    }
}
