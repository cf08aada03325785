/*
 * Holds static catalogue data: a fixed list of product entries, each pairing a ProductKind with
 * three label values, and a string-to-string map between codes. It also turns three fixed integer
 * id arrays into lists of menu texts. Each id is resolved through one switch and translated into
 * the language currently held in global.Language. The lookups search the Products list by code,
 * name or kind number, through ConvertValueToInt for the integer ones, and keep no state. Every
 * member is static, so callers share the lists and the map, which are built once
 * when the type is first used.
 */
using System;
using System.Collections.Generic;

namespace App.Sessions
{
    public partial class ProductCatalog
    {
        /// <summary>
        /// Produces the kind number of the product with that code through ConvertValueToInt,
        /// the same path ParseId takes.
        /// </summary>
        public static int ParseCode(String code)
        {
            return ConvertValueToInt(Products.Find(p => p.Code == code));
        }
        /// <summary>
        /// Hands back the first ProductEntry of the Products list further down with that name,
        /// or null.
        /// </summary>
        public static ProductEntry FindProduct(String name)
        {
            return Products.Find(p => p.Name == name);
        }
        /// <summary>
        /// Shares its conversion path with ParseCode, so both return the same kind number for
        /// the code and the name of one product.
        /// </summary>
        public static int ParseId(String name)
        {
            return ConvertValueToInt(FindProduct(name));
        }
        /// <summary>
        /// This getter and the other eight ordinal label getters down to GetNonaryLabel all read
        /// the class field lblgainvVODM37083100, and so does GetIconById below. Changing that one
        /// field therefore changes all of their results at once.
        /// </summary>
        public static String GetPrimaryLabel()
        {
            return lblgainvVODM37083100;
        }
        public static String GetSecondaryLabel()
        {
            return lblgainvVODM37083100;
        }
        public static String GetTertiaryLabel()
        {
            return lblgainvVODM37083100;
        }
        public static String GetQuaternaryLabel()
        {
            return lblgainvVODM37083100;
        }
        public static String GetQuinaryLabel()
        {
            return lblgainvVODM37083100;
        }
        public static String GetSenaryLabel()
        {
            return lblgainvVODM37083100;
        }
        public static String GetSeptenaryLabel()
        {
            return lblgainvVODM37083100;
        }
        public static String GetOctonaryLabel()
        {
            return lblgainvVODM37083100;
        }
        public static String GetNonaryLabel()
        {
            return lblgainvVODM37083100;
        }
        public static String GetProcessName(int nProcessType)
        {
            return String.Join("", BuildNameList(new int[] { nProcessType }));
        }
        public static String GetNameById(int nid)
        {
            return FindById(nid)?.Name;
        }
        public static String GetDescriptionById(int nid)
        {
            return FindById(nid)?.Description;
        }
        public static String GetCodeById(int nid)
        {
            return FindById(nid)?.Code;
        }
        /// <summary>
        /// Unlike its neighbours, it creates a new RullMinIntrnAl object on every call and returns
        /// that object's SystemRul2 result, so nothing is kept between calls.
        /// </summary>
        public static String GetUrlById(int nid)
        {
            return new RullMinIntrnAl().SystemRul2();
        }
        public static String GetIconById(int nid)
        {
            return lblgainvVODM37083100;
        }
        #region "Module"
        /// <summary>
        /// Ids for the name list, in the order their texts will appear. BuildNameList has no case
        /// for 18, 26 or 27, so these 17 ids yield 14 texts.
        /// </summary>
        static int[] nameListIds = new int[] { 7, 6, 21, 20, 23, 18, 19, 10, 25, 22, 26, 27, 38, 39, 42, 44, 54 };
        /// <summary>
        /// Matches nameListIds without 22, 26 and 27. Of its 14 ids only 18 has no case, so it
        /// yields 13 texts.
        /// </summary>
        static int[] tagListIds = new int[] { 7, 6, 21, 20, 23, 18, 19, 10, 25, 38, 39, 42, 44, 54 };
        /// <summary>
        /// Drops 22, 26 and 27 like tagListIds and adds 50, 51 and 52 before 44. Id 50 maps to
        /// exceltk008003, while 51, 52 and 54 all map to exceltk008001, so that text appears three
        /// times among the 16 results.
        /// </summary>
        static int[] categoryListIds = new int[] { 7, 6, 21, 20, 23, 18, 19, 10, 25, 38, 39, 42, 50, 51, 52, 44, 54 };
        /// <summary>
        /// Walks the ids in array order and appends one translated text for each id that has a
        /// case. Ids without a case are passed over silently, so the result can be shorter than the
        /// array, and an empty array gives an empty list. Several ids share one MenuItems key, and
        /// repeated texts are kept rather than removed.
        /// </summary>
        private static List<String> BuildNameList(int[] ids)
        {
            // A fresh list is built on every call, so a caller can sort or edit it without
            // affecting the shared arrays or other callers.
            List<String> names = new List<String>();
            foreach (int id in ids)
            {
                // Case order in the switch has no effect. Each id matches at most one case; for
                // example, 7 adds the works_proc2 text and 6 adds works_proc1.
                switch (id)
                {
                    // The language name is read again for each id, so the texts always follow
                    // whatever global.Language holds at the moment the list is built.
                    case 4: names.Add(System_Utils.GetText(MenuItems.goods, global.Language.getName())); break;
                    case 5: names.Add(System_Utils.GetText(MenuItems.services, global.Language.getName())); break;
                    case 6: names.Add(System_Utils.GetText(MenuItems.works_proc1, global.Language.getName())); break;
                    case 7: names.Add(System_Utils.GetText(MenuItems.works_proc2, global.Language.getName())); break;
                    case 9: names.Add(System_Utils.GetText(MenuItems.works_proc3, global.Language.getName())); break;
                    case 10: names.Add(System_Utils.GetText(MenuItems.consulting1, global.Language.getName())); break;
                    case 12: names.Add(System_Utils.GetText(MenuItems.consulting3, global.Language.getName())); break;
                    case 13: names.Add(System_Utils.GetText(MenuItems.biddingForm, global.Language.getName())); break;
                    case 15: names.Add(System_Utils.GetText(MenuItems.biddingForm, global.Language.getName())); break;
                    // For nameListIds, the first five texts come from 7, 6, 21, 20 and 23:
                    // works_proc2, works_proc1, exceltk003, exceltk002 and exceltk004. This shows
                    // that array order, not numeric order, sets the list order.
                    case 20: names.Add(System_Utils.GetText(MenuItems.exceltk002, global.Language.getName())); break;
                    case 21: names.Add(System_Utils.GetText(MenuItems.exceltk003, global.Language.getName())); break;
                    case 23: names.Add(System_Utils.GetText(MenuItems.exceltk004, global.Language.getName())); break;
                    // Id 25 resolves to the same exceltk004 key as 23. All three arrays hold both
                    // ids, so each resulting list shows that text twice.
                    case 25: names.Add(System_Utils.GetText(MenuItems.exceltk004, global.Language.getName())); break;
                    case 24: names.Add(System_Utils.GetText(MenuItems.exceltk005, global.Language.getName())); break;
                    case 22: names.Add(System_Utils.GetText(MenuItems.exceltk006, global.Language.getName())); break;
                    case 0: names.Add(System_Utils.GetText(MenuItems.exceltk007, global.Language.getName())); break;
                    case 17: names.Add(System_Utils.GetText(MenuItems.exceltk008, global.Language.getName())); break;
                    case 11: names.Add(System_Utils.GetText(MenuItems.exceltk00801, global.Language.getName())); break;
                    // Ids 11, 16 and 14 all share the exceltk00801 key, the same way 51 to 54
                    // share exceltk008001 below.
                    case 16: names.Add(System_Utils.GetText(MenuItems.exceltk00801, global.Language.getName())); break;
                    case 14: names.Add(System_Utils.GetText(MenuItems.exceltk00801, global.Language.getName())); break;
                    case 19: names.Add(System_Utils.GetText(MenuItems.exceltk009, global.Language.getName())); break;
                    case 38: names.Add(System_Utils.GetText(MenuItems.progoods1, global.Language.getName())); break;
                    case 39: names.Add(System_Utils.GetText(MenuItems.proservices1, global.Language.getName())); break;
                    case 42: names.Add(System_Utils.GetText(MenuItems.proworks1, global.Language.getName())); break;
                    case 44: names.Add(System_Utils.GetText(MenuItems.proconsulting1, global.Language.getName())); break;
                    case 49: names.Add(System_Utils.GetText(MenuItems.exceltk007001, global.Language.getName())); break;
                    case 51: names.Add(System_Utils.GetText(MenuItems.exceltk008001, global.Language.getName())); break;
                    case 52: names.Add(System_Utils.GetText(MenuItems.exceltk008001, global.Language.getName())); break;
                    case 53: names.Add(System_Utils.GetText(MenuItems.exceltk008001, global.Language.getName())); break;
                    case 54: names.Add(System_Utils.GetText(MenuItems.exceltk008001, global.Language.getName())); break;
                    case 50: names.Add(System_Utils.GetText(MenuItems.exceltk008003, global.Language.getName())); break;
                }
            }
            // The count equals the number of ids that matched a case, which is how 17 ids become
            // 14 texts for nameListIds.
            return names;
        }
        /// <summary>
        /// Returns 14 texts built from the 17 ids in nameListIds, including the exceltk004 text
        /// twice.
        /// </summary>
        public static List<String> GetNameList()
        {
            return BuildNameList(nameListIds);
        }
        /// <summary>
        /// Returns 13 texts from tagListIds. The only id it skips is 18.
        /// </summary>
        public static List<String> GetTagList()
        {
            return BuildNameList(tagListIds);
        }
        /// <summary>
        /// Returns 16 texts from categoryListIds, with the exceltk008001 text three times and the
        /// exceltk004 text twice.
        /// </summary>
        public static List<String> GetCategoryList()
        {
            return BuildNameList(categoryListIds);
        }
        #endregion
        #region "Trinh ky"
        /// <summary>
        /// A shared, mutable static list built once with the type. Entries keep the order written
        /// here, and any code that adds or removes items changes the list for every caller. Many
        /// kinds carry three empty strings. Kind54 appears on the last two entries, so a kind does
        /// not pick out a single entry.
        /// </summary>
        public static List<ProductEntry> Products = new List<ProductEntry>
        {
            new ProductEntry(ProductKind.Default, "", lblgainvVODM37083496, ""),
            new ProductEntry(ProductKind.Kind02, "", lblgainvVODM37083503, ""),
            new ProductEntry(ProductKind.Kind03, "", lblgainvVODM37083504, ""),
            new ProductEntry(ProductKind.Kind04, "", lblgainvVODM37083505, ""),
            new ProductEntry(ProductKind.Kind05, "", lblgainvVODM37083506, ""),
            new ProductEntry(ProductKind.Kind06, "", lblgainvVODM37083507, ""),
            new ProductEntry(ProductKind.Kind07, lblgainvVODM37083491, lblgainvVODM37083508, lblgainvVODM37083509),
            new ProductEntry(ProductKind.Kind08, lblgainvVODM37083487, lblgainvVODM37083510, lblgainvVODM37083511),
            new ProductEntry(ProductKind.Kind09, "", "", ""),
            new ProductEntry(ProductKind.Kind10, "", "", ""),
            new ProductEntry(ProductKind.Kind11, lblgainvVODM37083488, lblgainvVODM37083512, lblgainvVODM37083513),
            new ProductEntry(ProductKind.Kind12, "", "", ""),
            new ProductEntry(ProductKind.Kind13, "", "", ""),
            new ProductEntry(ProductKind.Kind14, lblgainvVODM37083514, lblgainvVODM37083515, lblgainvVODM37083516),
            new ProductEntry(ProductKind.Kind15, "", "", ""),
            new ProductEntry(ProductKind.Kind16, "", "", ""),
            new ProductEntry(ProductKind.Kind17, "", "", ""),
            new ProductEntry(ProductKind.Kind18, "", "", ""),
            new ProductEntry(ProductKind.Kind19, lblgainvVODM37083489, lblgainvVODM37083517, lblgainvVODM37083518),
            new ProductEntry(ProductKind.Kind20, lblgainvVODM37083490, lblgainvVODM37083519, lblgainvVODM37083520),
            new ProductEntry(ProductKind.Kind21, lblgainvVODM37083485, lblgainvVODM37083521, lblgainvVODM37083522),
            new ProductEntry(ProductKind.Kind22, lblgainvVODM37083484, lblgainvVODM37083523, lblgainvVODM37083524),
            new ProductEntry(ProductKind.Kind23, lblgainvVODM37083525, lblgainvVODM37083526, lblgainvVODM37083527),
            new ProductEntry(ProductKind.Kind24, lblgainvVODM37083486, lblgainvVODM37083528, lblgainvVODM37083529),
            new ProductEntry(ProductKind.Kind25, lblgainvVODM37083530, lblgainvVODM37083531, lblgainvVODM37083532),
            new ProductEntry(ProductKind.Kind26, lblgainvVODM37083492, lblgainvVODM37083533, lblgainvVODM37083534),
            new ProductEntry(ProductKind.Kind27, lblgainvVODM37083493, lblgainvVODM37083535, lblgainvVODM37083536),
            new ProductEntry(ProductKind.Kind28, lblgainvVODM37083494, lblgainvVODM37083537, lblgainvVODM37083538),
            new ProductEntry(ProductKind.Kind29, lblgainvVODM37083539, lblgainvVODM37083215, lblgainvVODM37083540),
            new ProductEntry(ProductKind.Kind30, lblgainvVODM37083541, lblgainvVODM37083542, lblgainvVODM37083543),
            new ProductEntry(ProductKind.Kind31, "", "", ""),
            new ProductEntry(ProductKind.Kind32, "", "", ""),
            new ProductEntry(ProductKind.Kind33, "", "", ""),
            new ProductEntry(ProductKind.Kind34, "", "", ""),
            new ProductEntry(ProductKind.Kind35, "", "", ""),
            new ProductEntry(ProductKind.Kind36, "", "", ""),
            new ProductEntry(ProductKind.Kind37, "", "", ""),
            new ProductEntry(ProductKind.Kind38, "", "", ""),
            new ProductEntry(ProductKind.Kind39, lblgainvVODM37083498, lblgainvVODM37083544, lblgainvVODM37083545),
            new ProductEntry(ProductKind.Kind40, lblgainvVODM37083499, lblgainvVODM37083546, lblgainvVODM37083547),
            new ProductEntry(ProductKind.Kind41, lblgainvVODM37083548, lblgainvVODM37083549, lblgainvVODM37083550),
            new ProductEntry(ProductKind.Kind42, lblgainvVODM37083551, lblgainvVODM37083552, lblgainvVODM37083553),
            new ProductEntry(ProductKind.Kind43, lblgainvVODM37083554, lblgainvVODM37083555, lblgainvVODM37083556),
            new ProductEntry(ProductKind.Kind44, lblgainvVODM37083557, lblgainvVODM37083558, lblgainvVODM37083559),
            new ProductEntry(ProductKind.Kind45, lblgainvVODM37083682, lblgainvVODM37083560, lblgainvVODM37083561),
            new ProductEntry(ProductKind.Kind46, lblgainvVODM37083683, lblgainvVODM37083562, lblgainvVODM37083562),
            new ProductEntry(ProductKind.Kind47, lblgainvVODM37083684, lblgainvVODM37083563, lblgainvVODM37083563),
            new ProductEntry(ProductKind.Kind48, lblgainvVODM37083685, lblgainvVODM37083564, lblgainvVODM37083564),
            new ProductEntry(ProductKind.Kind49, lblgainvVODM37083686, lblgainvVODM37083565, lblgainvVODM37083565),
            new ProductEntry(ProductKind.Kind50, lblgainvVODM37083566, lblgainvVODM37083567, lblgainvVODM37083568),
            new ProductEntry(ProductKind.Kind51, lblgainvVODM37083687, lblgainvVODM37083569, lblgainvVODM37083570),
            new ProductEntry(ProductKind.Kind52, lblgainvVODM37083688, lblgainvVODM37083571, lblgainvVODM37083572),
            new ProductEntry(ProductKind.Kind53, lblgainvVODM37083573, lblgainvVODM37083574, lblgainvVODM37083575),
            new ProductEntry(ProductKind.Kind54, lblgainvVODM37083689, lblgainvVODM37083576, lblgainvVODM37083576),
            new ProductEntry(ProductKind.Kind54, lblgainvVODM37083690, lblgainvVODM37083577, lblgainvVODM37083578),
        };

        #endregion
        #region "Danh muc"
        /// <summary>
        /// Filled through Dictionary.Add on first use. A repeated key would throw then,
        /// and a null key would throw ArgumentNullException. Lookups use the default case-sensitive
        /// string comparison. Several entries map a value to itself. The pair lblgainvVODM37083687
        /// to lblgainvVODM37083569 is the same pair of fields that the Kind51 product uses as its
        /// first and second labels.
        /// </summary>
        public static Dictionary<String, String> ResourceMap => resourceMap ?? (resourceMap = new Dictionary<String, String>
        {
            {lblgainvVODM37083579, lblgainvVODM37083580},
{lblgainvVODM37083281, lblgainvVODM37083582},
{lblgainvVODM37083583, lblgainvVODM37083584},
{lblgainvVODM37083585, lblgainvVODM37083120},
{lblgainvVODM37083586, lblgainvVODM37083122},
{lblgainvVODM37083587, lblgainvVODM37083124},
{lblgainvVODM37083588, lblgainvVODM37083126},
{lblgainvVODM37083589, lblgainvVODM37083128},
{lblgainvVODM37083590, lblgainvVODM37083130},
{lblgainvVODM37083285, lblgainvVODM37083287},
{lblgainvVODM37083591, lblgainvVODM37083592},
{lblgainvVODM37083297, lblgainvVODM37083299},
{lblgainvVODM37083593, lblgainvVODM37083594},
{lblgainvVODM37083301, lblgainvVODM37083303},
{lblgainvVODM37083595, lblgainvVODM37083596},
{lblgainvVODM37083305, lblgainvVODM37083307},
{lblgainvVODM37083597, lblgainvVODM37083598},
{lblgainvVODM37083309, lblgainvVODM37083311},
{lblgainvVODM37083687, lblgainvVODM37083569},
{lblgainvVODM37083599, lblgainvVODM37083599},
{lblgainvVODM37083601, lblgainvVODM37083601},
{lblgainvVODM37083603, lblgainvVODM37083604},
{lblgainvVODM37083605, lblgainvVODM37083605},
{lblgainvVODM37083607, lblgainvVODM37083607},
{lblgainvVODM37083609, lblgainvVODM37083610},
{lblgainvVODM37083611, lblgainvVODM37083612},
{lblgainvVODM37083613, lblgainvVODM37083614},
{lblgainvVODM37083615, lblgainvVODM37083616},
            {lblgainvVODM37083617, lblgainvVODM37083618},
          });
        #endregion
    }
}
