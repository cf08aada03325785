/*
 * The part of ProductCatalog that holds its hidden strings and the helpers its lookups share. The
 * hidden strings are encoded data that this build does not carry: they are declared without a
 * value, so they read null, and so do the labels that rest on them.
 */
using System;
using System.Collections.Generic;

namespace App.Sessions
{
    public partial class ProductCatalog
    {
        /// <summary>
        /// The kind number of an entry, or -1 when there is none.
        /// </summary>
        static int ConvertValueToInt(ProductEntry entry)
        {
            // Casting gives the enum's number. ProductKind starts at 1, so a real entry yields 1
            // to 54 and -1 can never be a kind; an entry of Kind03 gives 3, and null gives -1.
            return entry == null ? -1 : (int)entry.Kind;
        }

        /// <summary>
        /// The first product whose kind number is nid, or null.
        /// </summary>
        static ProductEntry FindById(int nid)
        {
            // List.Find scans Products in order and returns the first match or null, so when
            // several entries share a kind only the first is found. FindById(-1), which is what
            // ConvertValueToInt(null) leads to, matches nothing and returns null, so the two
            // helpers take null back to null.
            return Products.Find(p => (int)p.Kind == nid);
        }

        /// <summary>
        /// Static and without an initializer, so one map is shared by every ProductCatalog and
        /// reads null until some code assigns it; a lookup through it must test for null first, or
        /// the call throws NullReferenceException.
        /// </summary>
        static Dictionary<String, String> resourceMap;

        /// <summary>
        /// Each label is its own static field, shared by all instances and all threads. The
        /// suffixes rise but skip values, so no field can be reached by computing a number; a
        /// suffix that is not declared here names no field at all.
        /// </summary>
        static String lblgainvVODM37083100;
        /// <summary>
        /// A null label adds nothing when joined with + or string.Concat, and string.IsNullOrEmpty
        /// reports it as true. Reading Length or calling a method such as Trim on it throws
        /// NullReferenceException.
        /// </summary>
        static String lblgainvVODM37083120;
        static String lblgainvVODM37083122;
        static String lblgainvVODM37083124;
        static String lblgainvVODM37083126;
        static String lblgainvVODM37083128;
        static String lblgainvVODM37083130;
        static String lblgainvVODM37083215;
        static String lblgainvVODM37083281;
        static String lblgainvVODM37083285;
        static String lblgainvVODM37083287;
        static String lblgainvVODM37083297;
        static String lblgainvVODM37083299;
        static String lblgainvVODM37083301;
        static String lblgainvVODM37083303;
        static String lblgainvVODM37083305;
        static String lblgainvVODM37083307;
        static String lblgainvVODM37083309;
        static String lblgainvVODM37083311;
        /// <summary>
        /// A second run begins here. Its suffixes mostly step by one but skip some values, for
        /// example from 3494 to 3496 and from 3499 to 3503, so each label has to be named exactly
        /// as declared.
        /// </summary>
        static String lblgainvVODM37083484;
        static String lblgainvVODM37083485;
        static String lblgainvVODM37083486;
        static String lblgainvVODM37083487;
        static String lblgainvVODM37083488;
        static String lblgainvVODM37083489;
        static String lblgainvVODM37083490;
        static String lblgainvVODM37083491;
        static String lblgainvVODM37083492;
        static String lblgainvVODM37083493;
        static String lblgainvVODM37083494;
        static String lblgainvVODM37083496;
        static String lblgainvVODM37083498;
        static String lblgainvVODM37083499;
        static String lblgainvVODM37083503;
        static String lblgainvVODM37083504;
        static String lblgainvVODM37083505;
        static String lblgainvVODM37083506;
        static String lblgainvVODM37083507;
        static String lblgainvVODM37083508;
        static String lblgainvVODM37083509;
        static String lblgainvVODM37083510;
        static String lblgainvVODM37083511;
        static String lblgainvVODM37083512;
        static String lblgainvVODM37083513;
        static String lblgainvVODM37083514;
        static String lblgainvVODM37083515;
        static String lblgainvVODM37083516;
        static String lblgainvVODM37083517;
        static String lblgainvVODM37083518;
        static String lblgainvVODM37083519;
        static String lblgainvVODM37083520;
        static String lblgainvVODM37083521;
        static String lblgainvVODM37083522;
        static String lblgainvVODM37083523;
        static String lblgainvVODM37083524;
        static String lblgainvVODM37083525;
        static String lblgainvVODM37083526;
        static String lblgainvVODM37083527;
        static String lblgainvVODM37083528;
        static String lblgainvVODM37083529;
        static String lblgainvVODM37083530;
        static String lblgainvVODM37083531;
        static String lblgainvVODM37083532;
        static String lblgainvVODM37083533;
        static String lblgainvVODM37083534;
        static String lblgainvVODM37083535;
        static String lblgainvVODM37083536;
        static String lblgainvVODM37083537;
        static String lblgainvVODM37083538;
        static String lblgainvVODM37083539;
        static String lblgainvVODM37083540;
        static String lblgainvVODM37083541;
        static String lblgainvVODM37083542;
        static String lblgainvVODM37083543;
        static String lblgainvVODM37083544;
        static String lblgainvVODM37083545;
        static String lblgainvVODM37083546;
        static String lblgainvVODM37083547;
        static String lblgainvVODM37083548;
        static String lblgainvVODM37083549;
        static String lblgainvVODM37083550;
        static String lblgainvVODM37083551;
        static String lblgainvVODM37083552;
        static String lblgainvVODM37083553;
        static String lblgainvVODM37083554;
        static String lblgainvVODM37083555;
        static String lblgainvVODM37083556;
        static String lblgainvVODM37083557;
        static String lblgainvVODM37083558;
        static String lblgainvVODM37083559;
        static String lblgainvVODM37083560;
        static String lblgainvVODM37083561;
        static String lblgainvVODM37083562;
        static String lblgainvVODM37083563;
        static String lblgainvVODM37083564;
        static String lblgainvVODM37083565;
        static String lblgainvVODM37083566;
        static String lblgainvVODM37083567;
        static String lblgainvVODM37083568;
        static String lblgainvVODM37083569;
        static String lblgainvVODM37083570;
        static String lblgainvVODM37083571;
        static String lblgainvVODM37083572;
        static String lblgainvVODM37083573;
        static String lblgainvVODM37083574;
        static String lblgainvVODM37083575;
        static String lblgainvVODM37083576;
        static String lblgainvVODM37083577;
        static String lblgainvVODM37083578;
        static String lblgainvVODM37083579;
        static String lblgainvVODM37083580;
        /// <summary>
        /// There is no field with suffix 3581; the run goes from 3580 straight to 3582.
        /// </summary>
        static String lblgainvVODM37083582;
        static String lblgainvVODM37083583;
        static String lblgainvVODM37083584;
        static String lblgainvVODM37083585;
        static String lblgainvVODM37083586;
        static String lblgainvVODM37083587;
        static String lblgainvVODM37083588;
        static String lblgainvVODM37083589;
        static String lblgainvVODM37083590;
        static String lblgainvVODM37083591;
        static String lblgainvVODM37083592;
        static String lblgainvVODM37083593;
        static String lblgainvVODM37083594;
        static String lblgainvVODM37083595;
        static String lblgainvVODM37083596;
        static String lblgainvVODM37083597;
        static String lblgainvVODM37083598;
        static String lblgainvVODM37083599;
        /// <summary>
        /// From here the steps widen again, with 3600, 3602, 3606 and 3608 absent, before the run
        /// ends at 3618.
        /// </summary>
        static String lblgainvVODM37083601;
        static String lblgainvVODM37083603;
        static String lblgainvVODM37083604;
        static String lblgainvVODM37083605;
        static String lblgainvVODM37083607;
        static String lblgainvVODM37083609;
        static String lblgainvVODM37083610;
        static String lblgainvVODM37083611;
        static String lblgainvVODM37083612;
        static String lblgainvVODM37083613;
        static String lblgainvVODM37083614;
        static String lblgainvVODM37083615;
        static String lblgainvVODM37083616;
        static String lblgainvVODM37083617;
        static String lblgainvVODM37083618;
        /// <summary>
        /// The last run: nine labels with consecutive suffixes from 3682 to 3690.
        /// </summary>
        static String lblgainvVODM37083682;
        static String lblgainvVODM37083683;
        static String lblgainvVODM37083684;
        static String lblgainvVODM37083685;
        static String lblgainvVODM37083686;
        static String lblgainvVODM37083687;
        static String lblgainvVODM37083688;
        static String lblgainvVODM37083689;
        static String lblgainvVODM37083690;
    }
}
