/*
 * Seeds the rate lookup table with 251 fixed EntityLookupRateIXDAZO rows, every one tagged
 * ProjectId 3 and carrying a text ComponentId, three classification levels, a free-text work
 * description, a unit code and a float AdjustedRate. The single method calls TransStart, inserts
 * the rows one at a time through mConnection in the order they are written, and then calls
 * TransEnd, so every insert falls between those two calls. The rows are written in text order of
 * Classification1 and then Classification2, not in ComponentId order. The method takes no input,
 * reads nothing back and does not look for rows already present before inserting, so every call
 * sends the same 251 rows.
 */
using System;
using SQLite;
using DralaVio.Access.Entities;

namespace DralaVio.Access
{
    internal partial class DralaVioDatabase : IDisposable
    {
        #region CODE FIRST DATABASE METHODS

        /// <summary>
        /// CODE FIRST - Fill Lookup Tables With IXDAZO Test Rates 3
        /// </summary>
        protected void FillLookupTables_TEST_IXDAZO_RateSBS()
        {
            // TransStart runs once before the first Insert and pairs with the single TransEnd at
            // the end of the method. There is no try/finally between them, so an exception from
            // any Insert leaves the method without reaching TransEnd.
            TransStart();

            // Each block copies mConnection into a fresh local and uses that local for exactly one
            // Insert. None of the 251 locals is read again, so the differently named aliases carry
            // no state from one block to the next.
            var i = mConnection;
            #region Entity

            // First row of the "Below Ground Drainage " group. The trailing space in that
            // Classification1 text is part of the stored value, so a lookup or grouping that
            // compares against the name without the space matches none of these rows.
            var e = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "404",
                 Classification1 = "Below Ground Drainage " ,
                 Classification2 = "Clay products 100mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "100mm vitrified clay drainage 45 degree bend, granular bed and surround, type 2.2 (b) in trench. depth ne 2m" ,
                 UOM = "NO" ,
                 AdjustedRate = 18.85f ,
            };

            // Every Insert in this method is passed an EntityLookupRateIXDAZO, so all 251 rows go
            // to the table mapped for that one entity type.
            i.Insert(e);

            #endregion

            // Only the local's name changes from block to block (i, z, la, lb, lba, lc and so on
            // up to mun); the value assigned is mConnection every time.
            var z = mConnection;
            #region Entity

            // 406 is the concrete-bed counterpart of 404. It shares the group, the unit "NO" and
            // the 18.85 rate, so apart from ComponentId the two rows differ only in Description.
            var e1 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "406",
                    Classification1 = "Below Ground Drainage " ,
                    Classification2 = "Clay products 100mm" ,
                    Classification3 = "(NOT CATEGORISED)" ,
                    Description = "100mm - vitrified clay drainage - 45 degree bend concrete bed and surround type (z), in trench, depth to invert ne 2m" ,
                    UOM = "NO" ,
                    AdjustedRate = 18.85f ,
            };

            z.Insert(e1);

            #endregion

            // Not every row in a group shares a unit: 404 and 406 use "NO", while this
            // perforated-pipe row uses "LM". Code that totals by unit has to read UOM per row, not
            // per Classification2.
            var la = mConnection;
            #region Entity

            // ComponentId is text, so comparisons run character by character. "408" sorts before
            // "409" here, but "1010" would sort before both, because '1' comes before '4'.
            var e2 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "408",
                     Classification1 = "Below Ground Drainage " ,
                     Classification2 = "Clay products 100mm" ,
                     Classification3 = "(NOT CATEGORISED)" ,
                     Description = "100mm perforated clay pipe, in trench not exceeding 2m deep, with type 3 pipe bedding and backfill" ,
                     UOM = "LM" ,
                     AdjustedRate = 52.65f ,
            };

            la.Insert(e2);

            #endregion

            // Classification2 moves from "Clay products 100mm" to "Clay products 150mm" at this
            // row. That follows the text order of Classification2, in which "100mm" comes before
            // "150mm".
            var lb = mConnection;
            #region Entity

            // The 150mm perforated pipe at 65.68 pairs with the 100mm version (408) at 52.65. The
            // larger size costs 13.03 more per unit of "LM".
            var e3 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "409",
                Classification1 = "Below Ground Drainage " ,
                Classification2 = "Clay products 150mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "150mm perforated clay pipe, in trench not exceeding 2m deep, with type 3 pipe bedding and backfill" ,
                UOM = "LM" ,
                AdjustedRate = 65.68f ,
            };

            lb.Insert(e3);

            #endregion

            // Rows in a Classification2 group are not in ComponentId order: this group holds 409,
            // 407, 405, 402 and 403 in that sequence. Anything that depends on insertion order
            // sees that sequence.
            var lba = mConnection;
            #region Entity

            // The 150mm granular-bed bend (407) is priced at 22.61, 3.76 above the 100mm bends
            // (404 and 406) at 18.85.
            var e4 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "407",
                 Classification1 = "Below Ground Drainage " ,
                 Classification2 = "Clay products 150mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "150mm vitrified clay drainage - 45 degree bend granular bed and surround type 2.2(b), in trench, depth to invert ne 2m" ,
                 UOM = "NO" ,
                 AdjustedRate = 22.61f ,
            };

            lba.Insert(e4);

            #endregion

            // Row 405 carries the same Classification1, Classification2, UOM and AdjustedRate as
            // 407. Only the ComponentId and the wording of the Description tell the two apart.
            var lc = mConnection;
            #region Entity

            // The Description wording follows 404 apart from the pipe size, and the rate matches
            // 407. A search on Description text therefore finds 404 and 405 as a near pair, not
            // 405 and 407.
            var e5 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "405",
                     Classification1 = "Below Ground Drainage " ,
                     Classification2 = "Clay products 150mm" ,
                     Classification3 = "(NOT CATEGORISED)" ,
                     Description = "150mm vitrified clay drainage 45 degree bend, granular bed and surround, type 2.2 (b) in trench. depth ne 2m" ,
                     UOM = "NO" ,
                     AdjustedRate = 22.61f ,
            };

            lc.Insert(e5);

            #endregion

            // Straight 150mm clay drain on granular bed, priced per "LM". It is the first row in
            // this group with that unit.
            var ld = mConnection;
            #region Entity

            // 402 at 62.16 and 403 at 89.29 differ only in bed type. The concrete bed and surround
            // costs 27.13 more per "LM".
            var e6 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "402",
                     Classification1 = "Below Ground Drainage " ,
                     Classification2 = "Clay products 150mm" ,
                     Classification3 = "(NOT CATEGORISED)" ,
                     Description = "150mm diam. vitrified clay drain on granular bed and surround type 2.2(b), in trench, depth to invert ne 2m" ,
                     UOM = "LM" ,
                     AdjustedRate = 62.16f ,
            };

            ld.Insert(e6);

            #endregion

            // Descriptions here use abbreviations such as "ne" and "diam." as they stand. Text
            // searches need to match those forms, not spelled-out words.
            var le = mConnection;
            #region Entity

            // 403 is the dearest of the clay-pipe rows at 89.29 per "LM".
            var e7 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "403",
                      Classification1 = "Below Ground Drainage " ,
                      Classification2 = "Clay products 150mm" ,
                      Classification3 = "(NOT CATEGORISED)" ,
                      Description = "150mm diam. vitrified clay drain on concrete bed and surround type (z), in trench, depth to invert ne 2m" ,
                      UOM = "LM" ,
                      AdjustedRate = 89.29f ,
            };

            le.Insert(e7);

            #endregion

            // Classification2 "Connector" holds only this one row, so a filter on that value
            // returns exactly one result.
            var lf = mConnection;
            #region Entity

            // The Description begins in lower case, as most rows here do. Some later rows are
            // written in upper case, so a case-sensitive text search can miss rows that read the
            // same.
            var e8 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "417",
                Classification1 = "Below Ground Drainage " ,
                Classification2 = "Connector" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide flexible rubber connection to joint existing pipework." ,
                UOM = "NO" ,
                AdjustedRate = 60.85f ,
            };

            lf.Insert(e8);

            #endregion

            // Start of the "Inspection Chambers and covers" group. It holds nine rows, 418 to 426,
            // and all of them are counted in "NO".
            var lg = mConnection;
            #region Entity

            // 325.08 for a non-entry chamber. The brick manhole rows that follow start at 1248.8,
            // so this is the cheapest chamber row that includes a cover.
            var e9 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "418",
                 Classification1 = "Below Ground Drainage " ,
                 Classification2 = "Inspection Chambers and covers" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide and install 450mm diameter polypropylene non entry access chamber, depth ne 1.2m to include base unit and risers. allow for grade b medium duty cover and all benching. to accommodate 150mm drain" ,
                 UOM = "NO" ,
                 AdjustedRate = 325.08f ,
            };

            lg.Insert(e9);

            #endregion

            // The four brick manhole rows (419 to 422) form a depth ladder. The depth band appears
            // only inside Description, never in a separate field.
            var lh = mConnection;
            #region Entity

            // The shallowest band is priced at 1248.8. As a float, a value this size is held to
            // only about seven significant digits, so exact equality tests against the decimal
            // text can fail.
            var e10 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "419",
                  Classification1 = "Below Ground Drainage " ,
                  Classification2 = "Inspection Chambers and covers" ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "construct brick manhole chamber, depth to invert not exceeding 600mm, on concrete foundation with grade b medium duty cover and frame and all benching. to accommodate 150mm drain" ,
                  UOM = "NO" ,
                  AdjustedRate = 1248.8f ,
            };

            lh.Insert(e10);

            #endregion

            // The next depth band up, 2048.78, is 799.98 above 419. That is the largest step in
            // the ladder.
            var li = mConnection;
            #region Entity

            // Description repeats the cover grade and the "150mm drain" wording of 419. Only the
            // depth phrase differs, so parsing depth means reading that phrase.
            var e11 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "420",
                   Classification1 = "Below Ground Drainage " ,
                   Classification2 = "Inspection Chambers and covers" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "construct brick manhole chamber, depth to invert 600mm to 1m, on concrete foundation with grade b medium duty cover and frame and all benching. to accommodate 150mm drain" ,
                   UOM = "NO" ,
                   AdjustedRate = 2048.78f ,
            };

            li.Insert(e11);

            #endregion

            // The third band, 2529.33, is 480.55 above 420.
            var lj = mConnection;
            #region Entity

            // The four brick manhole rows share everything except ComponentId, Description and
            // AdjustedRate, so those three fields are what tell the depth bands apart.
            var e12 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "421",
                   Classification1 = "Below Ground Drainage " ,
                   Classification2 = "Inspection Chambers and covers" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "construct brick manhole chamber, depth to invert 900mm to 1.5m, on concrete foundation with grade b medium duty cover and frame and all benching. to accommodate 150mm drain" ,
                   UOM = "NO" ,
                   AdjustedRate = 2529.33f ,
            };

            lj.Insert(e12);

            #endregion

            // The deepest band, 3023.08, is 493.75 above 421. It is the highest rate in the
            // drainage group.
            var lk = mConnection;
            #region Entity

            // Ordering these four rows by AdjustedRate gives 419, 420, 421, 422, the same order as
            // their ComponentIds. Ordering by Description text does not give that order.
            var e13 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "422",
                Classification1 = "Below Ground Drainage " ,
                Classification2 = "Inspection Chambers and covers" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "construct brick manhole chamber, depth to invert exceeding 1.5m, on concrete foundation with grade b medium duty cover and frame and all benching. to accommodate 150mm drain" ,
                UOM = "NO" ,
                AdjustedRate = 3023.08f ,
            };

            lk.Insert(e13);

            #endregion

            // The soakaway chamber sits in the same Classification2 as the manholes even though
            // its Description names a different kind of chamber.
            var ll = mConnection;
            #region Entity

            // At 1683.12 the soakaway falls between the shallowest and the second manhole bands
            // (1248.8 and 2048.78).
            var e14 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "423",
                    Classification1 = "Below Ground Drainage " ,
                    Classification2 = "Inspection Chambers and covers" ,
                    Classification3 = "(NOT CATEGORISED)" ,
                    Description = "soakaway chamber type 1, 975mm internal diameter, depth to invert not exceeding 2m, with grade b medium duty cover and frame and all benching. to accommodate 150mm drain" ,
                    UOM = "NO" ,
                    AdjustedRate = 1683.12f ,
            };

            ll.Insert(e14);

            #endregion

            // This Description is written mostly in upper case with a lower-case tail, so a
            // case-sensitive search for "manhole cover" misses it but finds 426.
            var lm = mConnection;
            #region Entity

            // 424 (medium duty) at 351.78 and 425 (heavy duty) at 414.59 differ only in the duty
            // word and the rate. The heavy-duty row costs 62.81 more.
            var e15 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "424",
                  Classification1 = "Below Ground Drainage " ,
                  Classification2 = "Inspection Chambers and covers" ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "PROVIDE AND PLACE MEDIUM DUTY MANHOLE COVER AND FRAME, TO BE BEDDED ON CEMENT MORTAR (1: 3), to include removal and disposal of old cover and frame" ,
                  UOM = "NO" ,
                  AdjustedRate = 351.78f ,
            };

            lm.Insert(e15);

            #endregion

            // The "(1: 3)" text in this Description contains a colon followed by a space. That
            // matters to any code that splits Description text on colons.
            var ln = mConnection;
            #region Entity

            // 425 is the dearer of the two cover-replacement rows.
            var e16 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "425",
               Classification1 = "Below Ground Drainage " ,
               Classification2 = "Inspection Chambers and covers" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "PROVIDE AND PLACE HEAVY DUTY MANHOLE COVER AND FRAME, TO BE BEDDED ON CEMENT MORTAR (1: 3), to include removal and disposal of old cover and frame" ,
               UOM = "NO" ,
               AdjustedRate = 414.59f ,
            };

            ln.Insert(e16);

            #endregion

            // This row rebeds an existing cover rather than replacing it, which is why its 47.11
            // rate is far below 424 and 425.
            var lo = mConnection;
            #region Entity

            // 47.11 also appears on 1004 much further down. Equal rates do not imply the same
            // work.
            var e17 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "426",
              Classification1 = "Below Ground Drainage " ,
              Classification2 = "Inspection Chambers and covers" ,
              Classification3 = "(NOT CATEGORISED)" ,
              Description = "take off and set aside, clean up and rebed existing manhole cover (any type)" ,
              UOM = "NO" ,
              AdjustedRate = 47.11f ,
            };

            lo.Insert(e17);

            #endregion

            // Classification2 "PVCu products (ACO) drain" sorts before "PVCu products 100mm"
            // because '(' comes before '1' in text order.
            var lp = mConnection;
            #region Entity

            // The channel drain is priced per "LM" at 119.35, the highest per-"LM" rate in the
            // drainage group.
            var e18 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "415",
                Classification1 = "Below Ground Drainage " ,
                Classification2 = "PVCu products (ACO) drain" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide channel drain and grating. (aco type)" ,
                UOM = "LM" ,
                AdjustedRate = 119.35f ,
            };

            lp.Insert(e18);

            #endregion

            // First of three PVCu pipe-size groups (100mm, 150mm, 225mm). Each size is its own
            // Classification2 value, so filtering by size means matching that text exactly.
            var lq = mConnection;
            #region Entity

            // The 100mm PVCu drain at 44.01 per "LM" costs 18.15 less than the 150mm clay drain on
            // the same bed type (402).
            var e19 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "410",
                Classification1 = "Below Ground Drainage " ,
                Classification2 = "PVCu products 100mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "100mm diam. pvc - u drain on granular bed and surround type 2.2(b), in trench, depth to invert ne 2m" ,
                UOM = "LM" ,
                AdjustedRate = 44.01f ,
            };

            lq.Insert(e19);

            #endregion

            // The 150mm PVCu group has two rows, 411 and 412, which differ by bed type only.
            var lr = mConnection;
            #region Entity

            // 48.21 per "LM" on granular bed, 4.20 above the 100mm PVCu row.
            var e20 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "411",
                Classification1 = "Below Ground Drainage " ,
                Classification2 = "PVCu products 150mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "150mm diam. pvc - u drain on granular bed and surround type 2.2(b), in trench, depth to invert ne 2m" ,
                UOM = "LM" ,
                AdjustedRate = 48.21f ,
            };

            lr.Insert(e20);

            #endregion

            // The concrete-bed PVCu row repeats the "type (z)" wording used in the clay rows 406
            // and 403.
            var ls = mConnection;
            #region Entity

            // 63.76 is 15.55 above the granular-bed version (411).
            var e21 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "412",
                 Classification1 = "Below Ground Drainage " ,
                 Classification2 = "PVCu products 150mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "150mm diam. pvc - u drain on granular bed and surround type (z), in trench, depth to invert ne 2m" ,
                 UOM = "LM" ,
                 AdjustedRate = 63.76f ,
            };

            ls.Insert(e21);

            #endregion

            // The 225mm group has a single row. Its Description begins "225mm." with a full stop
            // directly after the size.
            var lt = mConnection;
            #region Entity

            // 82.37 per "LM" for perforated 225mm pipe wrapped in filter material.
            var e22 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "413",
                Classification1 = "Below Ground Drainage " ,
                Classification2 = "PVCu products 225mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "225mm. pvc - perforated drain on 40mm filter stone and wrapped in terram, in trench, depth to invert ne 2m" ,
                UOM = "LM" ,
                AdjustedRate = 82.37f ,
            };

            lt.Insert(e22);

            #endregion

            // "PVCu products gulley" is a Classification2 of its own, holding only this
            // yard-gulley row.
            var lu = mConnection;
            #region Entity

            // 154.06 per "NO" for the gulley, including breaking out and disposal.
            var e23 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "414",
               Classification1 = "Below Ground Drainage " ,
               Classification2 = "PVCu products gulley" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "provide new 200mm x 100mm pvc yard gulley to existing pipework, including break out existing and dispose." ,
               UOM = "NO" ,
               AdjustedRate = 154.06f ,
            };

            lu.Insert(e23);

            #endregion

            // "Remove blockage" holds only this row. It is the last row with the "Below Ground
            // Drainage " Classification1.
            var lv = mConnection;
            #region Entity

            // The Description ends with a trailing space, so an exact-text match without that
            // space fails for this row.
            var e24 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "416",
                Classification1 = "Below Ground Drainage " ,
                Classification2 = "Remove blockage" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "rod and unblock existing drain, any type " ,
                UOM = "NO" ,
                AdjustedRate = 13.96f ,
            };

            // The drainage group ends here after 25 inserts, e through e24.
            lv.Insert(e24);

            #endregion

            // Start of "Brickwork ", whose Classification1 also ends in a space. The group runs
            // through 736 and holds 40 rows.
            var lw = mConnection;
            #region Entity

            // The copings rows (730 to 734) mix units: the two wall-width rows are per "LM" and
            // the pier caps per "NO".
            var e25 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "730",
                Classification1 = "Brickwork " ,
                Classification2 = "Concrete Copings etc." ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "renew existing 100mm wide precast concrete copings" ,
                UOM = "LM" ,
                AdjustedRate = 25.25f ,
            };

            lw.Insert(e25);

            #endregion

            // ComponentIds in this group are in the 700s, separate from the drainage group's 400s.
            // Those ranges are only a pattern in this data; nothing in the code enforces them.
            var lx = mConnection;
            #region Entity

            // 225mm coping at 41.06 per "LM", 15.81 above the 100mm coping (730).
            var e26 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "731",
                 Classification1 = "Brickwork " ,
                 Classification2 = "Concrete Copings etc." ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "renew existing 225mm wide precast concrete copings" ,
                 UOM = "LM" ,
                 AdjustedRate = 41.06f ,
            };

            lx.Insert(e26);

            #endregion

            // Pier caps switch the unit to "NO" because they are counted one by one.
            var ly = mConnection;
            #region Entity

            // 315 x 315mm pier cap at 74.03.
            var e27 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "732",
                 Classification1 = "Brickwork " ,
                 Classification2 = "Concrete Copings etc." ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "renew precast concrete pier cap coping nominal 315 x 315mm" ,
                 UOM = "NO" ,
                 AdjustedRate = 74.03f ,
            };

            ly.Insert(e27);

            #endregion

            // The larger cap, 450 x 450mm, costs 81.09, only 7.06 more than the 315mm cap.
            var lz = mConnection;
            #region Entity

            // Both pier-cap rows give their size inside Description only, so sorting them by size
            // means parsing that text.
            var e28 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "733",
                 Classification1 = "Brickwork " ,
                 Classification2 = "Concrete Copings etc." ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "renew precast concrete pier cap coping nominal 450 x 450mm" ,
                 UOM = "NO" ,
                 AdjustedRate = 81.09f ,
            };

            lz.Insert(e28);

            #endregion

            // A rebed-only row, which explains its low 7.4 rate compared with the renewal rows
            // above.
            var lza = mConnection;
            #region Entity

            // 7.4f is written with one decimal place and stored as the nearest float. Printing it
            // with two decimals gives 7.40.
            var e29 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "734",
                Classification1 = "Brickwork " ,
                Classification2 = "Concrete Copings etc." ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "remove clean and rebed coping in cement mortar (any size)" ,
                UOM = "NO" ,
                AdjustedRate = 7.4f ,
            };

            lza.Insert(e29);

            #endregion

            // "Damp Proof Courses" holds two rows that differ only by wall width.
            var lzb = mConnection;
            #region Entity

            // 3.69 per "LM" for the 100mm wall.
            var e30 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "739",
                 Classification1 = "Brickwork " ,
                 Classification2 = "Damp Proof Courses" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide new dpc to 100mm wall" ,
                 UOM = "LM" ,
                 AdjustedRate = 3.69f ,
            };

            lzb.Insert(e30);

            #endregion

            // The 225mm wall dpc at 4.82 costs 1.13 more per "LM" than the 100mm version.
            var lzc = mConnection;
            #region Entity

            // The two dpc rows are among the lowest-rated in this group.
            var e31 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "740",
                 Classification1 = "Brickwork " ,
                 Classification2 = "Damp Proof Courses" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide new dpc to 225mm wall" ,
                 UOM = "LM" ,
                 AdjustedRate = 4.82f ,
            };

            lzc.Insert(e31);

            #endregion

            // "Joints in walling" holds 737 and 738, which use different units ("NO" and "M2").
            var lzd = mConnection;
            #region Entity

            // 29.37 here matches 513 in Concrete Works. The repeated value is coincidental; the
            // rows describe different work.
            var e32 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "737",
                Classification1 = "Brickwork " ,
                Classification2 = "Joints in walling" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide construction joint between new and old walling, including ties and mastic seal" ,
                UOM = "NO" ,
                AdjustedRate = 29.37f ,
            };

            lzd.Insert(e32);

            #endregion

            // "Extra over" rows such as this are priced on top of other work. The rate field
            // carries no flag for that; it shows only in the Description text.
            var lze = mConnection;
            #region Entity

            // 12.3 per "M2" for extra wall ties.
            var e33 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "738",
               Classification1 = "Brickwork " ,
               Classification2 = "Joints in walling" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "extra over, provide wall ties to tie in additional skin of brickwork to an existing structure. ancon spd or similar" ,
               UOM = "M2" ,
               AdjustedRate = 12.3f ,
            };

            lze.Insert(e33);

            #endregion

            // "New brickwork 100 mm" has a space before "mm", unlike the drainage groups' "100mm".
            // Matching must use each group's own spelling.
            var lzf = mConnection;
            #region Entity

            // The Description contains a double space ("3.5kn  blocks"), which exact-text
            // comparisons must keep.
            var e34 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "723",
                    Classification1 = "Brickwork " ,
                    Classification2 = "New brickwork 100 mm" ,
                    Classification3 = "(NOT CATEGORISED)" ,
                    Description = "provide new solid 3.5kn  blocks, 100mm wide, in cement mortar" ,
                    UOM = "M2" ,
                    AdjustedRate = 46.8f ,
            };

            lzf.Insert(e34);

            #endregion

            // Block rows 723 and 724 differ by block strength in the Description and by rate.
            var lzg = mConnection;
            #region Entity

            // The stronger block row at 56.33 is 9.53 above 723.
            var e35 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "724",
                    Classification1 = "Brickwork " ,
                    Classification2 = "New brickwork 100 mm" ,
                    Classification3 = "(NOT CATEGORISED)" ,
                    Description = "provide new solid 7kn solid blocks, 100mm wide, in cement mortar" ,
                    UOM = "M2" ,
                    AdjustedRate = 56.33f ,
            };

            lzg.Insert(e35);

            #endregion

            // Face brickwork laid in stretcher bond, per "M2".
            var lzh = mConnection;
            #region Entity

            // 88.25 is shared with the engineering-brick row 709 two entries below.
            var e36 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "704",
                Classification1 = "Brickwork " ,
                Classification2 = "New brickwork 100 mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new face brickwork 100mm wide, stretcher bond, gauge mortar, laid straight" ,
                UOM = "M2" ,
                AdjustedRate = 88.25f ,
            };

            lzh.Insert(e36);

            #endregion

            // Soldier-course rows are per "LM", unlike the area rows around them.
            var lzi = mConnection;
            #region Entity

            // 19.24 per "LM", the same as 713, the engineering-brick soldier course.
            var e37 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "708",
                 Classification1 = "Brickwork " ,
                 Classification2 = "New brickwork 100 mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide facing brickwork soldier course, 100mm wide, cement mortar, laid straight" ,
                 UOM = "LM" ,
                 AdjustedRate = 19.24f ,
            };

            lzi.Insert(e37);

            #endregion

            // Engineering brick, same width and bond as 704, at the same rate.
            var lzj = mConnection;
            #region Entity

            // The Description has a double space before "100mm" and ends with a full stop.
            var e38 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "709",
                 Classification1 = "Brickwork " ,
                 Classification2 = "New brickwork 100 mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide class b engineering brickwork  100mm wide, stretcher bond, cement mortar, laid straight." ,
                 UOM = "M2" ,
                 AdjustedRate = 88.25f ,
            };

            lzj.Insert(e38);

            #endregion

            // The engineering-brick soldier course pairs with 708.
            var lzk = mConnection;
            #region Entity

            // The rate 19.24 matches 708 exactly.
            var e39 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "713",
                Classification1 = "Brickwork " ,
                Classification2 = "New brickwork 100 mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide class b engineering brick soldier course,  100mm wide, cement mortar." ,
                UOM = "LM" ,
                AdjustedRate = 19.24f ,
            };

            lzk.Insert(e39);

            #endregion

            // The first row of "New brickwork 225 mm". Five of its six rows carry 24.34, whatever
            // their unit.
            var lzl = mConnection;
            #region Entity

            // Common brickwork at 24.34 per "M2", far below the 225mm face brickwork row 705 at
            // 186.1.
            var e40 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "714",
                 Classification1 = "Brickwork " ,
                 Classification2 = "New brickwork 225 mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide new common brickwork 225mm wide, english bond, gauge mortar." ,
                 UOM = "M2" ,
                 AdjustedRate = 24.34f ,
            };

            lzl.Insert(e40);

            #endregion

            // The engineering-brick wall in English bond, also 24.34 per "M2".
            var lzm = mConnection;
            #region Entity

            // 710 and 714 share the group, unit and rate and differ in brick type and mortar as
            // written in Description.
            var e41 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "710",
                Classification1 = "Brickwork " ,
                Classification2 = "New brickwork 225 mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide class b engineering brickwork 225mm wide, english bond, cement mortar." ,
                UOM = "M2" ,
                AdjustedRate = 24.34f ,
            };

            lzm.Insert(e41);

            #endregion

            // The brick-on-edge coping is counted per "LM" but still carries the group's common
            // 24.34 rate.
            var lzn = mConnection;
            #region Entity

            // The Description has a double space after "coping,".
            var e42 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "711",
                 Classification1 = "Brickwork " ,
                 Classification2 = "New brickwork 225 mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide class b engineering brick on edge coping,  225mm wide, stretcher bond, cement mortar." ,
                 UOM = "LM" ,
                 AdjustedRate = 24.34f ,
            };

            lzn.Insert(e42);

            #endregion

            // At 186.1 per "M2" this is the dearest row in the 225 mm group, 7.65 times the 24.34
            // rows (186.1 / 24.34).
            var lzo = mConnection;
            #region Entity

            // The ComponentId sequence in this group runs 714, 710, 711, 705, 706. Sorting by
            // ComponentId puts 705 first.
            var e43 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "705",
                   Classification1 = "Brickwork " ,
                   Classification2 = "New brickwork 225 mm" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "provide new face brickwork 225mm wide, english bond, gauge mortar, laid straight" ,
                   UOM = "M2" ,
                   AdjustedRate = 186.1f ,
            };

            lzo.Insert(e43);

            #endregion

            // Facing-brick coping per "LM", again at 24.34.
            var lzp = mConnection;
            #region Entity

            // Shares wording with 711 except the brick type.
            var e44 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "706",
                   Classification1 = "Brickwork " ,
                   Classification2 = "New brickwork 225 mm" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "provide facing brickwork brick on edge coping,  225mm wide, stretcher bond, cement mortar." ,
                   UOM = "LM" ,
                   AdjustedRate = 24.34f ,
            };

            lzp.Insert(e44);

            #endregion

            // "New brickwork 315 mm" holds four rows, and all four carry 29.17.
            var lzq = mConnection;
            #region Entity

            // Facing-brick coping in half bond per "LM".
            var e45 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "707",
                Classification1 = "Brickwork " ,
                Classification2 = "New brickwork 315 mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide facing brickwork brick on edge coping,  315mm wide, half bond, cement mortar." ,
                UOM = "LM" ,
                AdjustedRate = 29.17f ,
            };

            lzq.Insert(e45);

            #endregion

            // Engineering-brick version of 707, with the same rate and unit.
            var lzr = mConnection;
            #region Entity

            // 707 and 712 differ only in brick type and ComponentId.
            var e46 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "712",
                 Classification1 = "Brickwork " ,
                 Classification2 = "New brickwork 315 mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide class b engineering brick on edge coping,  315mm wide, half bond, cement mortar." ,
                 UOM = "LM" ,
                 AdjustedRate = 29.17f ,
            };

            lzr.Insert(e46);

            #endregion

            // A pier-renewal row priced per "M2" at the same 29.17.
            var lzs = mConnection;
            #region Entity

            // The Description ends "315 wide." without "mm"; the width is a bare number in the
            // text.
            var e47 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "715",
                Classification1 = "Brickwork " ,
                Classification2 = "New brickwork 315 mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "renewing existing facing brick pier, 315 wide." ,
                UOM = "M2" ,
                AdjustedRate = 29.17f ,
            };

            lzs.Insert(e47);

            #endregion

            // The engineering-brick pier renewal uses "NO" while 715 uses "M2". Totals across
            // these two rows need per-row units.
            var lzt = mConnection;
            #region Entity

            // Again 29.17, the fourth 315 mm row at that rate.
            var e48 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "719",
                 Classification1 = "Brickwork " ,
                 Classification2 = "New brickwork 315 mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "renewing existing class b engineering brick pier, 315 wide" ,
                 UOM = "NO" ,
                 AdjustedRate = 29.17f ,
            };

            lzt.Insert(e48);

            #endregion

            // "New brickwork 325 mm" has two rows, both at 38.59 per "NO".
            var lzu = mConnection;
            #region Entity

            // The Description ends "to brickwork pier" with no final full stop.
            var e49 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "721",
                    Classification1 = "Brickwork " ,
                    Classification2 = "New brickwork 325 mm" ,
                    Classification3 = "(NOT CATEGORISED)" ,
                    Description = "provide class b engineering brick on edge coping,  325mm wide, to brickwork pier" ,
                    UOM = "NO" ,
                    AdjustedRate = 38.59f ,
            };

            lzu.Insert(e49);

            #endregion

            // Facing-brick version of 721, same rate and unit.
            var lzv = mConnection;
            #region Entity

            // 721 and 717 differ only in brick type and ComponentId.
            var e50 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "717",
                Classification1 = "Brickwork " ,
                Classification2 = "New brickwork 325 mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide facing brick on edge coping,  325mm wide, to brickwork pier" ,
                UOM = "NO" ,
                AdjustedRate = 38.59f ,
            };

            lzv.Insert(e50);

            #endregion

            // "New brickwork 450 mm" holds four rows at two rates: 43.5 for copings and 42.87 for
            // pier renewals.
            var lzw = mConnection;
            #region Entity

            // 43.5 for a facing-brick coping on a 450mm pier, 4.91 above the 325mm version.
            var e51 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "718",
            Classification1 = "Brickwork " ,
            Classification2 = "New brickwork 450 mm" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "provide facing brick on edge coping,  450mm wide, to brickwork pier" ,
            UOM = "NO" ,
            AdjustedRate = 43.5f ,
            };

            lzw.Insert(e51);

            #endregion

            // Pier renewal priced per "M2", mirroring 715 in the 315 mm group.
            var lzx = mConnection;
            #region Entity

            // 42.87 here against 29.17 for the 315 mm renewal, a difference of 13.70 per "M2".
            var e52 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "716",
                Classification1 = "Brickwork " ,
                Classification2 = "New brickwork 450 mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "renewing existing facing brick pier, 450 wide." ,
                UOM = "M2" ,
                AdjustedRate = 42.87f ,
            };

            lzx.Insert(e52);

            #endregion

            // Engineering-brick coping, same rate as 718.
            var lzy = mConnection;
            #region Entity

            // This row repeats the unit and rate of 718. Brick type in the Description is the only
            // difference besides ComponentId.
            var e53 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "722",
                Classification1 = "Brickwork " ,
                Classification2 = "New brickwork 450 mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide class b engineering brick on edge coping,  450mm wide, to brickwork pier" ,
                UOM = "NO" ,
                AdjustedRate = 43.5f ,
            };

            lzy.Insert(e53);

            #endregion

            // Engineering-brick pier renewal counted per "NO", matching the unit choice of 719.
            var lzz = mConnection;
            #region Entity

            // 42.87, equal to 716, although the units differ.
            var e54 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "720",
                Classification1 = "Brickwork " ,
                Classification2 = "New brickwork 450 mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "renewing existing class b engineering brick pier, 450 wide" ,
                UOM = "NO" ,
                AdjustedRate = 42.87f ,
            };

            lzz.Insert(e54);

            #endregion

            // "Repairs to brickwork" holds five rows with three units: "NO", "M2" and "M2".
            var mna = mConnection;
            #region Entity

            // 6.06 for a single brick replaced on its own.
            var e55 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "725",
                Classification1 = "Brickwork " ,
                Classification2 = "Repairs to brickwork" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "cut out and renew single brick in isolation" ,
                UOM = "NO" ,
                AdjustedRate = 6.06f ,
            };

            mna.Insert(e55);

            #endregion

            // Per-brick rate for small areas, 3.71, below the single-brick rate. For example, 10
            // bricks come to 37.10.
            var mnb = mConnection;
            #region Entity

            // The "2-10 bricks" range lives only in the Description text, so nothing in the data
            // stops it being applied outside that range.
            var e56 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "726",
                 Classification1 = "Brickwork " ,
                 Classification2 = "Repairs to brickwork" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "cut out and renew bricks in small areas 2-10 bricks (per brick)" ,
                 UOM = "NO" ,
                 AdjustedRate = 3.71f ,
            };

            mnb.Insert(e56);

            #endregion

            // Area rate for patches up to 0.5m2, per "M2".
            var mnc = mConnection;
            #region Entity

            // At 130.45 per "M2" a 0.5m2 patch comes to 65.225. Compare that with the per-brick
            // rows when choosing between rows.
            var e57 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "727",
                Classification1 = "Brickwork " ,
                Classification2 = "Repairs to brickwork" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "cut out and renew bricks in small areas up to 0.5m2" ,
                UOM = "M2" ,
                AdjustedRate = 130.45f ,
            };

            mnc.Insert(e57);

            #endregion

            // The repointing rows 728 and 729 differ by wall material.
            var mnd = mConnection;
            #region Entity

            // 27.64 per "M2" for brick joints.
            var e58 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "728",
                 Classification1 = "Brickwork " ,
                 Classification2 = "Repairs to brickwork" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "repoint existing brickwork joints, facing brickwork, repointing, raking out joints 15 mm deep" ,
                 UOM = "M2" ,
                 AdjustedRate = 27.64f ,
            };

            mnd.Insert(e58);

            #endregion

            // Stone-wall repointing at 50.25 per "M2", 22.61 above the brick row.
            var mne = mConnection;
            #region Entity

            // 50.25 also appears on 840 in the fencing group; equal values are unrelated.
            var e59 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "729",
                Classification1 = "Brickwork " ,
                Classification2 = "Repairs to brickwork" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "repoint existing stone wall joints, repointing, raking out joints 15 mm deep" ,
                UOM = "M2" ,
                AdjustedRate = 50.25f ,
            };

            mne.Insert(e59);

            #endregion

            // "Take down, set aside and rebuild" holds three rows. Two are per "M2" and one per
            // "LM".
            var mnf = mConnection;
            #region Entity

            // The 100mm stretcher-bond rebuild at 37.22 per "M2".
            var e60 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "701",
                 Classification1 = "Brickwork " ,
                 Classification2 = "Take down, set aside and rebuild" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "take down existing brickwork, set aside, clean up and relay in fresh mortar to match existing, 100mm wide, stretcher bond, gauge mortar, laid straight" ,
                 UOM = "M2" ,
                 AdjustedRate = 37.22f ,
            };

            mnf.Insert(e60);

            #endregion

            // The 225mm English-bond rebuild, described as laid to curve, at 96.58.
            var mng = mConnection;
            #region Entity

            // 96.58 is 59.36 above the 100mm rebuild.
            var e61 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "702",
                 Classification1 = "Brickwork " ,
                 Classification2 = "Take down, set aside and rebuild" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "take down existing brickwork, set aside, clean up and relay in fresh mortar to match existing, 225mm wide, english bond, gauge mortar, laid to curve" ,
                 UOM = "M2" ,
                 AdjustedRate = 96.58f ,
            };

            mng.Insert(e61);

            #endregion

            // The coping rebuild per "LM".
            var mnh = mConnection;
            #region Entity

            // 21f is a whole number with the float suffix, so it is stored exactly as 21.
            var e62 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "703",
                     Classification1 = "Brickwork " ,
                     Classification2 = "Take down, set aside and rebuild" ,
                     Classification3 = "(NOT CATEGORISED)" ,
                     Description = "take down existing brick on edge coping, set aside, clean up and relay in fresh mortar to match existing, 225mm wide." ,
                     UOM = "LM" ,
                     AdjustedRate = 21f ,
            };

            mnh.Insert(e62);

            #endregion

            // "Work to gulleys" holds 735 and 736, the last rows with the "Brickwork "
            // Classification1.
            var mni = mConnection;
            #region Entity

            // Brick kerb to a gulley at 42.01 per "NO".
            var e63 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "735",
               Classification1 = "Brickwork " ,
               Classification2 = "Work to gulleys" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "provide class b brickwork kerb to gulley" ,
               UOM = "NO" ,
               AdjustedRate = 42.01f ,
            };

            mni.Insert(e63);

            #endregion

            // Concrete edge kerb to a gulley, whose nominal size appears only in Description.
            var mnj = mConnection;
            #region Entity

            // 42.69 is 0.68 above the brick kerb row.
            var e64 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "736",
                Classification1 = "Brickwork " ,
                Classification2 = "Work to gulleys" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new concrete edge kerb to gulley. nominal size 600mm x 150mm x 50mm" ,
                UOM = "NO" ,
                AdjustedRate = 42.69f ,
            };

            // The Brickwork group ends here; 65 rows have been inserted so far.
            mnj.Insert(e64);

            #endregion

            // Start of "Concrete Works". This Classification1 has no trailing space, unlike "Below
            // Ground Drainage " and "Brickwork ".
            var mnk = mConnection;
            #region Entity

            // Decorative aggregate at 13.58 per "M2", including matting and batten.
            var e65 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "516",
                      Classification1 = "Concrete Works" ,
                      Classification2 = "Aggregates" ,
                      Classification3 = "(NOT CATEGORISED)" ,
                      Description = "provide decorative aggregate, including weed suppression matting and 75mm treated batten. nominal 50mm thick" ,
                      UOM = "M2" ,
                      AdjustedRate = 13.58f ,
            };

            mnk.Insert(e65);

            #endregion

            // The filter-stone channel row is per "LM". The Description's reference text is kept
            // exactly as written.
            var mnl = mConnection;
            #region Entity

            // 6.38 per "LM".
            var e66 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "517",
                   Classification1 = "Concrete Works" ,
                   Classification2 = "Aggregates" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "provide type b filter stone to 150mm wide channels against buildings. (ref dwg 15)" ,
                   UOM = "LM" ,
                   AdjustedRate = 6.38f ,
            };

            mnl.Insert(e66);

            #endregion

            // The only "M3" row in Concrete Works.
            var mnm = mConnection;
            #region Entity

            // 91.87 per "M3" for filter stone over larger areas, so 2 units would come to 183.74.
            var e67 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "518",
               Classification1 = "Concrete Works" ,
               Classification2 = "Aggregates" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "provide type b filter stone as drainage material to larger areas" ,
               UOM = "M3" ,
               AdjustedRate = 91.87f ,
            };

            mnm.Insert(e67);

            #endregion

            // "Concrete Foundations" holds this single row, priced per "M2".
            var mnn = mConnection;
            #region Entity

            // 38.16 for footings up to 150mm thick.
            var e68 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "512",
                  Classification1 = "Concrete Works" ,
                  Classification2 = "Concrete Foundations" ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "provide new wall footings in concrete, excavated material off site, filling to excavations , foundations n/e 150 mm thick poured on firm bearing strata, against earth" ,
                  UOM = "M2" ,
                  AdjustedRate = 38.16f ,
            };

            mnn.Insert(e68);

            #endregion

            // "Concrete Joints" holds one row, per "LM".
            var mno = mConnection;
            #region Entity

            // 29.37, the same figure as 737 in Brickwork.
            var e69 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "513",
                  Classification1 = "Concrete Works" ,
                  Classification2 = "Concrete Joints" ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "provide expansion joint where new concrete meets old, inc fibre board and mastic seal" ,
                  UOM = "LM" ,
                  AdjustedRate = 29.37f ,
            };

            mno.Insert(e69);

            #endregion

            // This kerb row carries ComponentId 610 although the Tarmacadam rows further down use
            // 601 to 609. The ComponentId range does not decide the group; Classification1 does.
            var mnp = mConnection;
            #region Entity

            // The Description ends with a space after "falls.".
            var e70 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "610",
                Classification1 = "Concrete Works" ,
                Classification2 = "Concrete Kerbs" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide 250mm deep concrete edge kerbs in c15 concrete, laid to falls. " ,
                UOM = "LM" ,
                AdjustedRate = 25.97f ,
            };

            mnp.Insert(e70);

            #endregion

            // "Concrete Paviours" holds 514 and 515, which use different units.
            var mnq = mConnection;
            #region Entity

            // New slabs at 47.83 per "M2".
            var e71 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "514",
                Classification1 = "Concrete Works" ,
                Classification2 = "Concrete Paviours" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new 600mm x 600mm x 50mm concrete paving slab, laid on sand screed or mortar. " ,
                UOM = "M2" ,
                AdjustedRate = 47.83f ,
            };

            mnq.Insert(e71);

            #endregion

            // Rebedding slabs is counted per slab ("NO") at 16.99.
            var mnr = mConnection;
            #region Entity

            // Three slabs rebedded come to 50.97, more than one "M2" of new slabs at 47.83.
            var e72 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "515",
                Classification1 = "Concrete Works" ,
                Classification2 = "Concrete Paviours" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "take up, clean and re-bed existing paving slabs, laid on sand screed or mortar. " ,
                UOM = "NO" ,
                AdjustedRate = 16.99f ,
            };

            mnr.Insert(e72);

            #endregion

            // "Concrete Repairs" holds this single "LM" row.
            var mns = mConnection;
            #region Entity

            // 22.99 per "LM" for channel repairs up to 300mm wide.
            var e73 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "510",
                Classification1 = "Concrete Works" ,
                Classification2 = "Concrete Repairs" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "make good channel concrete path up to 300mm wide, inc remove existing damaged concrete/material" ,
                UOM = "LM" ,
                AdjustedRate = 22.99f ,
            };

            mns.Insert(e73);

            #endregion

            // "Concrete Steps and Landings" and the next group, "Concrete Steps, Ramps and
            // Landings", are separate Classification2 values. This row sorts first because a space
            // comes before a comma in text order.
            var mnt = mConnection;
            #region Entity

            // A 1m x 1m landing at 71.25 per "NO".
            var e74 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "506",
                  Classification1 = "Concrete Works" ,
                  Classification2 = "Concrete Steps and Landings" ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "provide new (c15) concrete platform/landing, approx. 1m x 1m x 100mm thick, including hardcore. (ref dwg 17)" ,
                  UOM = "NO" ,
                  AdjustedRate = 71.25f ,
            };

            mnt.Insert(e74);

            #endregion

            // First of four rows in "Concrete Steps, Ramps and Landings"; a filter on that exact
            // text leaves out 506.
            var mnu = mConnection;
            #region Entity

            // Renewing a step at 217.33, the dearest row in this group.
            var e75 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "503",
                Classification1 = "Concrete Works" ,
                Classification2 = "Concrete Steps, Ramps and Landings" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "renew concrete step nominal 1m wide, rise and going as spec. take up and dispose off site to tip or recycling unit. inc hardcore base, shuttering etc. (ref dwg 17)" ,
                UOM = "NO" ,
                AdjustedRate = 217.33f ,
            };

            mnu.Insert(e75);

            #endregion

            // A new step with no removal, at 129.65. That is 87.68 below the renewal row 503.
            var mnv = mConnection;
            #region Entity

            // The Description has a double space before "etc.".
            var e76 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "504",
                 Classification1 = "Concrete Works" ,
                 Classification2 = "Concrete Steps, Ramps and Landings" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide new concrete step approx. 1m wide, rise and going as spec, including shuttering, hardcore base  etc. (ref dwg 17)" ,
                 UOM = "NO" ,
                 AdjustedRate = 129.65f ,
            };

            mnv.Insert(e76);

            #endregion

            // The toe to a run of steps, whose size is given only in Description.
            var mnw = mConnection;
            #region Entity

            // 85.07 per "NO".
            var e77 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "505",
                 Classification1 = "Concrete Works" ,
                 Classification2 = "Concrete Steps, Ramps and Landings" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide new (c15) concrete toe to run of steps approx. 0.3 x 0.3m x1m wide, including shuttering, hardcore base  etc. (ref dwg 17)" ,
                 UOM = "NO" ,
                 AdjustedRate = 85.07f ,
            };

            mnw.Insert(e77);

            #endregion

            // The ramp row is per "LM", unlike the step rows, which are per "NO".
            var mnx = mConnection;
            #region Entity

            // The Description opens in upper case and then drops to lower case.
            var e78 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "511",
                Classification1 = "Concrete Works" ,
                Classification2 = "Concrete Steps, Ramps and Landings" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "PROVIDE NEW CONCRETE RAMP, NOMINAL 1.2M WIDE, GRADIENT 1: 15, with 100mm upstand to edges, inc harcore to levels, shuttering etc. handrail measured elseware." ,
                UOM = "LM" ,
                AdjustedRate = 121.24f ,
            };

            mnx.Insert(e78);

            #endregion

            // "Mass Concrete 100mm" holds two rows split by area, with the cut-off at 3m2.
            var mny = mConnection;
            #region Entity

            // 23.92 per "M2" for areas up to 3m2.
            var e79 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "501",
                 Classification1 = "Concrete Works" ,
                 Classification2 = "Mass Concrete 100mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide new (c15) concrete up to 100mm thick. (up to 3m2) including all shuttering, 100mm hardcore base etc." ,
                 UOM = "M2" ,
                 AdjustedRate = 23.92f ,
            };

            mny.Insert(e79);

            #endregion

            // The "over 3m2" row carries the same 23.92, so the area split makes no price
            // difference here.
            var mnz = mConnection;
            #region Entity

            // 501 and 502 differ only in the bracketed area phrase and the ComponentId.
            var e80 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "502",
                 Classification1 = "Concrete Works" ,
                 Classification2 = "Mass Concrete 100mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide new (c15) concrete up to 100mm thick. (over 3m2) including all shuttering, 100mm hardcore base etc." ,
                 UOM = "M2" ,
                 AdjustedRate = 23.92f ,
            };

            mnz.Insert(e80);

            #endregion

            // "Mass Concrete 150mm" holds two shed bases, each priced as one item.
            var moa = mConnection;
            #region Entity

            // 249.29 for the 2.1m x 1.5m base.
            var e81 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "508",
                 Classification1 = "Concrete Works" ,
                 Classification2 = "Mass Concrete 150mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide new c20 concrete base for metal shed. 2.1m x 1.5m nominal 150mm thick. including excavation and hardcore base" ,
                 UOM = "NO" ,
                 AdjustedRate = 249.29f ,
            };

            moa.Insert(e81);

            #endregion

            // The smaller 1.5m x 1.0m base costs 163.86, 85.43 less than 508.
            var mob = mConnection;
            #region Entity

            // The base sizes are written only inside Description.
            var e82 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "509",
                  Classification1 = "Concrete Works" ,
                  Classification2 = "Mass Concrete 150mm" ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "provide new c20 concrete base for metal shed. 1.5m x 1.0m nominal 150mm thick. including excavation and hardcore base" ,
                  UOM = "NO" ,
                  AdjustedRate = 163.86f ,
            };

            mob.Insert(e82);

            #endregion

            // "Mass Concrete 250mm" holds only this vehicle hardstanding row.
            var moc = mConnection;
            #region Entity

            // 45.72 per "M2".
            var e83 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "507",
                   Classification1 = "Concrete Works" ,
                   Classification2 = "Mass Concrete 250mm" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "provide new c30 concrete base for vehicle hardstanding, nominal 250mm thick. including hardcore base and a393 mesh (ref dwg 16)" ,
                   UOM = "M2" ,
                   AdjustedRate = 45.72f ,
            };

            moc.Insert(e83);

            #endregion

            // The mowing strip carries ComponentId 901 although the 900s are otherwise used by
            // metal fencing. It is grouped under Concrete Works by its Classification1.
            var mod = mConnection;
            #region Entity

            // 26.36 per "LM". It is the last row with the "Concrete Works" Classification1.
            var e84 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "901",
                 Classification1 = "Concrete Works" ,
                 Classification2 = "Mowing strip" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "excavate and provide for concrete mowing strip approx 300mm wide x 100mm deep, including all shuttering, concrete etc" ,
                 UOM = "LM" ,
                 AdjustedRate = 26.36f ,
            };

            mod.Insert(e84);

            #endregion

            // Start of "Excavation". Its rows use ComponentIds 301 to 310.
            var moe = mConnection;
            #region Entity

            // 305 and 306 differ only in whether the material is "class 5a" and carry the same
            // 8.49 rate.
            var e85 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "305",
                   Classification1 = "Excavation" ,
                   Classification2 = "Large areas by machine" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "excavation of acceptable material class 5a in cutting and other excavation, 0 to 3m in depth" ,
                   UOM = "M2" ,
                   AdjustedRate = 8.49f ,
            };

            moe.Insert(e85);

            #endregion

            // 8.49 per "M2", identical to 305.
            var mof = mConnection;
            #region Entity

            // The two Descriptions differ only by "excluding".
            var e86 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "306",
                 Classification1 = "Excavation" ,
                 Classification2 = "Large areas by machine" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "excavation of acceptable material excluding class 5a in cutting and other excavation, 0 to 3m in depth" ,
                 UOM = "M2" ,
                 AdjustedRate = 8.49f ,
            };

            mof.Insert(e86);

            #endregion

            // An extra-over row per "M3"; the Description marks it as priced on top of the base
            // excavation.
            var mog = mConnection;
            #region Entity

            // 28.62 per "M3" for hard material.
            var e87 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "307",
                 Classification1 = "Excavation" ,
                 Classification2 = "Large areas by machine" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "extra over excavation for excavation in hard material inc kerbs" ,
                 UOM = "M3" ,
                 AdjustedRate = 28.62f ,
            };

            mog.Insert(e87);

            #endregion

            // The disposal rows 308 and 309 share 35.32 per "M3".
            var moh = mConnection;
            #region Entity

            // The Description ends with a space.
            var e88 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "308",
                Classification1 = "Excavation" ,
                Classification2 = "Large areas by machine" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "disposal of acceptable material excluding class 5a " ,
                UOM = "M3" ,
                AdjustedRate = 35.32f ,
            };

            moh.Insert(e88);

            #endregion

            // Disposal to a licensed tip, at the same rate as 308.
            var moi = mConnection;
            #region Entity

            // The class code "u1" is written in lower case here.
            var e89 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "309",
                Classification1 = "Excavation" ,
                Classification2 = "Large areas by machine" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "disposal of unacceptable material class u1 to licensed tip " ,
                UOM = "M3" ,
                AdjustedRate = 35.32f ,
            };

            moi.Insert(e89);

            #endregion

            // Soft-spot excavation with fill, per "M3".
            var moj = mConnection;
            #region Entity

            // 12.74 per "M3", the last machine-excavation row.
            var e90 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "310",
                Classification1 = "Excavation" ,
                Classification2 = "Large areas by machine" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "excavation of soft spots and other voids below cuttings or under embankments and fill with acceptable material class 3" ,
                UOM = "M3" ,
                AdjustedRate = 12.74f ,
            };

            moj.Insert(e90);

            #endregion

            // "Small areas by hand" holds four rows. Three are depth bands per "M2" and one is
            // trial pits per "M3".
            var mok = mConnection;
            #region Entity

            // 22.69 for up to 100mm deep. The 200mm and 300mm rows come to roughly twice and three
            // times that (45.38 and 68.07 against 45.39 and 68.08).
            var e91 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "301",
               Classification1 = "Excavation" ,
               Classification2 = "Small areas by hand" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "excavate by hand earth/sub base max depth  100mm and dispose off site " ,
               UOM = "M2" ,
               AdjustedRate = 22.69f ,
            };

            mok.Insert(e91);

            #endregion

            // The 200mm band at 45.39.
            var mol = mConnection;
            #region Entity

            // The Description has a double space before "200mm" and a trailing space.
            var e92 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "302",
                Classification1 = "Excavation" ,
                Classification2 = "Small areas by hand" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "excavate by hand earth/sub base max depth  200mm and dispose off site " ,
                UOM = "M2" ,
                AdjustedRate = 45.39f ,
            };

            mol.Insert(e92);

            #endregion

            // The 300mm band at 68.08.
            var mom = mConnection;
            #region Entity

            // The depth is given only inside Description, so choosing a band means reading the
            // text.
            var e93 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "303",
                 Classification1 = "Excavation" ,
                 Classification2 = "Small areas by hand" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "excavate by hand earth/sub base max depth  300mm and dispose off site " ,
                 UOM = "M2" ,
                 AdjustedRate = 68.08f ,
            };

            mom.Insert(e93);

            #endregion

            // Trial pits per "M3", so a nominal 1m x 1m pit dug 1m deep is 1 unit, costing 176.67.
            var mon = mConnection;
            #region Entity

            // 176.67 is the highest Excavation rate.
            var e94 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "304",
               Classification1 = "Excavation" ,
               Classification2 = "Small areas by hand" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "trial pits, up to 1.0m in depth, hand excavation. nominal 1m x 1m on plan area" ,
               UOM = "M3" ,
               AdjustedRate = 176.67f ,
            };

            // Excavation ends here after ten rows (e85 to e94).
            mon.Insert(e94);

            #endregion

            // "Frame Ledge and Brace Doors" has "(NOT CATEGORISED)" in both Classification2 and
            // Classification3.
            var moo = mConnection;
            #region Entity

            // 314.09 per "NO" for a door with a mortice lock.
            var e95 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1010",
                     Classification1 = "Frame Ledge and Brace Doors" ,
                     Classification2 = "(NOT CATEGORISED)" ,
                     Classification3 = "(NOT CATEGORISED)" ,
                     Description = "provide framed, ledged and braced door and frame. to gateway or outhouse, inc mortice lock, stops and all ironmongery." ,
                     UOM = "NO" ,
                     AdjustedRate = 314.09f ,
            };

            moo.Insert(e95);

            #endregion

            // The rim-lock version at the same 314.09.
            var mop = mConnection;
            #region Entity

            // The Description begins "provide, ledged" where 1010 says "provide framed, ledged".
            // Text comparison treats them as different wording.
            var e96 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1011",
                   Classification1 = "Frame Ledge and Brace Doors" ,
                   Classification2 = "(NOT CATEGORISED)" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "provide, ledged and braced door and frame. to gateway or outhouse, inc rimlock stops and all ironmongery." ,
                   UOM = "NO" ,
                   AdjustedRate = 314.09f ,
            };

            mop.Insert(e96);

            #endregion

            // Start of "Gates, fences and posts", the largest group, running from e97 to e197.
            var moq = mConnection;
            #region Entity

            // Chain-link rows 839 to 842 vary by height and by whether the posts are new.
            var e97 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "839",
                     Classification1 = "Gates, fences and posts" ,
                     Classification2 = "Chain Link Fencing" ,
                     Classification3 = "(NOT CATEGORISED)" ,
                     Description = "renewing chain link fence on existing posts, 0.9m high" ,
                     UOM = "LM" ,
                     AdjustedRate = 43.97f ,
            };

            moq.Insert(e97);

            #endregion

            // 1.20m high on existing posts at 50.25, 6.28 above the 0.9m row.
            var mor = mConnection;
            #region Entity

            // The height is written "1.20m" here but "0.9m" in 839; parsing heights must accept
            // both forms.
            var e98 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "840",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Chain Link Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "renewing chain link fence on existing posts, 1.20m high" ,
                UOM = "LM" ,
                AdjustedRate = 50.25f ,
            };

            mor.Insert(e98);

            #endregion

            // On new posts the 0.9m fence costs 62.82, 18.85 above the existing-post row.
            var mos = mConnection;
            #region Entity

            // The Description ends with two trailing spaces.
            var e99 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "841",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Chain Link Fencing" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "renewing chain link fence on new posts, 0.9m high, including straining posts/braces  " ,
                 UOM = "LM" ,
                 AdjustedRate = 62.82f ,
            };

            mos.Insert(e99);

            #endregion

            // The 1.20m fence on new posts at 81.66, 31.41 above 840.
            var mot = mConnection;
            #region Entity

            // This is the dearest chain-link row.
            var e100 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "842",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Chain Link Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "renewing chain link fence on new posts, 1.20m high, including straining posts/braces  " ,
                UOM = "LM" ,
                AdjustedRate = 81.66f ,
            };

            mot.Insert(e100);

            #endregion

            // "Cycle Barrier" holds this single row at 1622.45 per "NO".
            var mou = mConnection;
            #region Entity

            // Its ComponentId, 953, falls among the metal fencing and handrail codes, but the
            // Classification2 alone places it.
            var e101 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "953",
                   Classification1 = "Gates, fences and posts" ,
                   Classification2 = "Cycle Barrier" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "supply and fix nominal 3 x 1100mm (type a) and 550mm (type b) cycle barrier complete, as per specification. (ref dwg 11)" ,
                   UOM = "NO" ,
                   AdjustedRate = 1622.45f ,
            };

            mou.Insert(e101);

            #endregion

            // "Fence Posts" holds four rows, 806 to 809, split by post length and by corner or
            // ordinary post.
            var mov = mConnection;
            #region Entity

            // 19.65 for a 1800mm post.
            var e102 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "806",
                    Classification1 = "Gates, fences and posts" ,
                    Classification2 = "Fence Posts" ,
                    Classification3 = "(NOT CATEGORISED)" ,
                    Description = "provide fence posts - concrete slotted fence posts in isolation nominal size 1800mm x 106mm x 125mm smooth wet cast reinforced posts" ,
                    UOM = "NO" ,
                    AdjustedRate = 19.65f ,
            };

            mov.Insert(e102);

            #endregion

            // A 2400mm post costs 27.19, 7.54 more than the 1800mm post.
            var mow = mConnection;
            #region Entity

            // The size is written "2400 x 106mm" with no unit after the first figure.
            var e103 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "807",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Fence Posts" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide fence posts - concrete slotted fence posts in isolation nominal size 2400 x 106mm x 125mm smooth wet cast reinforced posts" ,
                 UOM = "NO" ,
                 AdjustedRate = 27.19f ,
            };

            mow.Insert(e103);

            #endregion

            // A corner post at 1800mm costs 24.18, 4.53 above the ordinary post.
            var mox = mConnection;
            #region Entity

            // The wording is otherwise parallel to 806.
            var e104 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "808",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Fence Posts" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide specialist corner posts - concrete slotted fence posts in isolation nominal size 1800 x 106mm x 125mm smooth wet cast reinforced posts" ,
                UOM = "NO" ,
                AdjustedRate = 24.18f ,
            };

            mox.Insert(e104);

            #endregion

            // A corner post at 2400mm, 32.22.
            var moy = mConnection;
            #region Entity

            // 32.22 is 5.03 above the ordinary 2400mm post.
            var e105 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "809",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Fence Posts" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide specialist corner posts - concrete slotted fence posts in isolation nominal size 2400 x 106mm x 125mm smooth wet cast reinforced posts" ,
                UOM = "NO" ,
                AdjustedRate = 32.22f ,
            };

            moy.Insert(e105);

            #endregion

            // Classification2 "Gate Posts " ends in a space; exact matches must include it.
            var moz = mConnection;
            #region Entity

            // A concrete gate post up to 1m at 40.88.
            var e106 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "825",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Gate Posts " ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide gate post concrete up to 1m high" ,
                 UOM = "NO" ,
                 AdjustedRate = 40.88f ,
            };

            moz.Insert(e106);

            #endregion

            // A timber gate post up to 1m at 35.14, 5.74 below concrete.
            var mpa = mConnection;
            #region Entity

            // Material and height appear only in Description.
            var e107 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "826",
                  Classification1 = "Gates, fences and posts" ,
                  Classification2 = "Gate Posts " ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "provide gate post timber up to 1m high" ,
                  UOM = "NO" ,
                  AdjustedRate = 35.14f ,
            };

            mpa.Insert(e107);

            #endregion

            // A concrete post up to 1.8m at 42.13.
            var mpb = mConnection;
            #region Entity

            // Only 1.25 above the 1m concrete post.
            var e108 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "827",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Gate Posts " ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide gate post concrete up to 1.8m high" ,
                 UOM = "NO" ,
                 AdjustedRate = 42.13f ,
            };

            mpb.Insert(e108);

            #endregion

            // A timber post up to 1.8m at 58.46.
            var mpc = mConnection;
            #region Entity

            // At 1.8m the timber post is dearer than the concrete one (58.46 against 42.13), the
            // reverse of the 1m pair.
            var e109 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "828",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Gate Posts " ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide gate post timber up to 1.8m high" ,
                 UOM = "NO" ,
                 AdjustedRate = 58.46f ,
            };

            mpc.Insert(e109);

            #endregion

            // An oak post row, also in "Gate Posts ".
            var mpd = mConnection;
            #region Entity

            // 27.06 per "NO".
            var e110 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "829",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Gate Posts " ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide 100mm x 100mm oak fence posts to existing gate/ fence. up to 1.8m high" ,
                UOM = "NO" ,
                AdjustedRate = 27.06f ,
            };

            mpd.Insert(e110);

            #endregion

            // A whole pvc gate with posts sits in this Classification2 too, at 492.68.
            var mpe = mConnection;
            #region Entity

            // The Description refers to a drawing by its text reference only.
            var e111 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "837",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Gate Posts " ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new pvc gate and posts. (nominal 1m high) inc all ironmongery and gate stops. (ref dwg 4)" ,
                UOM = "NO" ,
                AdjustedRate = 492.68f ,
            };

            mpe.Insert(e111);

            #endregion

            // The 1.8m pvc gate at 634.64, 141.96 above the 1m version.
            var mpf = mConnection;
            #region Entity

            // The Description adds "pales to one side only", which is not in 837.
            var e112 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "838",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Gate Posts " ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new pvc gate and posts. (nominal 1.8m high) inc all ironmongery and gate stops. pales to one side only (ref dwg 4)" ,
                UOM = "NO" ,
                AdjustedRate = 634.64f ,
            };

            mpf.Insert(e112);

            #endregion

            // Renewal rows 843 to 845 are for posts in an existing fence.
            var mpg = mConnection;
            #region Entity

            // An intermediate post at 62.76.
            var e113 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "843",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Gate Posts " ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "renew concrete intermediate post to existing fence" ,
                UOM = "NO" ,
                AdjustedRate = 62.76f ,
            };

            mpg.Insert(e113);

            #endregion

            // A corner post at 69.04.
            var mph = mConnection;
            #region Entity

            // 6.28 above the intermediate post.
            var e114 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "844",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Gate Posts " ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "renew concrete corner post to existing fence" ,
                 UOM = "NO" ,
                 AdjustedRate = 69.04f ,
            };

            mph.Insert(e114);

            #endregion

            // A strain post, also 69.04.
            var mpi = mConnection;
            #region Entity

            // 844 and 845 share group, unit and rate and differ only in the post type word.
            var e115 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "845",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Gate Posts " ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "renew concrete strain post to existing fence" ,
                 UOM = "NO" ,
                 AdjustedRate = 69.04f ,
            };

            mpi.Insert(e115);

            #endregion

            // "Gravel board" holds four rows, 805, 830, 831 and 810.
            var mpj = mConnection;
            #region Entity

            // An extra-over row per "LM" at 9.42.
            var e116 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "805",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Gravel board" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "extra over provide additional 300mm gravel board to fence, (new fence)" ,
                UOM = "LM" ,
                AdjustedRate = 9.42f ,
            };

            mpj.Insert(e116);

            #endregion

            // Single gravel-board fencing with posts, per "LM".
            var mpk = mConnection;
            #region Entity

            // 34.51 per "LM".
            var e117 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "830",
               Classification1 = "Gates, fences and posts" ,
               Classification2 = "Gravel board" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "provide single gravel board fencing. faced (one side) - wet cast reinforced panels, including slotted posts. (300mm)" ,
               UOM = "LM" ,
               AdjustedRate = 34.51f ,
            };

            mpk.Insert(e117);

            #endregion

            // Double gravel-board fencing at 45.9, 11.39 above single.
            var mpl = mConnection;
            #region Entity

            // The board height is given in brackets at the end of Description.
            var e118 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "831",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Gravel board" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide double gravel board fencing. faced (one side) - wet cast reinforced panels, including slotted posts. (600mm)" ,
                 UOM = "LM" ,
                 AdjustedRate = 45.9f ,
            };

            mpl.Insert(e118);

            #endregion

            // A single gravel board counted per "NO".
            var mpm = mConnection;
            #region Entity

            // 12.8 each, and the Description ends with a space.
            var e119 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "810",
                       Classification1 = "Gates, fences and posts" ,
                       Classification2 = "Gravel board" ,
                       Classification3 = "(NOT CATEGORISED)" ,
                       Description = "provide gravel boards faced (one side) - wet cast reinforced panels, in isolation nominal size 1830mm x 300mm x 50mm " ,
                       UOM = "NO" ,
                       AdjustedRate = 12.8f ,
            };

            mpm.Insert(e119);

            #endregion

            // The "Metal Fencing" groups follow, split by nominal height. The groups come in text
            // order (1000mm, 1100mm, 1500mm, 1800mm, 500mm), so 500mm comes last because '5' sorts
            // after '1'.
            var mpn = mConnection;
            #region Entity

            // Style a at 94 per "LM". 94f is stored exactly.
            var e120 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "912",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Fencing 1000mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "supply and fit nominal 1m high wrought iron railings as per specification, including posts, all fixings etc. style to be a (level balls) colour green/black. (ref dwg 1)" ,
                UOM = "LM" ,
                AdjustedRate = 94f ,
            };

            mpn.Insert(e120);

            #endregion

            // The upper-case Descriptions mark the raked (slope) variants. Each follows its level
            // counterpart.
            var mpo = mConnection;
            #region Entity

            // The raked style a row costs 114.37, or 94 × 1.2167. Most level-to-raked pairs in the
            // metal fencing groups work out at a factor of about 1.21 to 1.22.
            var e121 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "913",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1000mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIT NOMINAL 1M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE A (LEVEL BALLS). NOTE:  railings on a slope (rake). (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 114.37f ,
            };

            mpo.Insert(e121);

            #endregion

            // Style b (hooped), level, at 138.75.
            var mpp = mConnection;
            #region Entity

            // Style letters and names appear only in Description; no field holds the style on its
            // own.
            var e122 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "914",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Fencing 1000mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "supply and fit nominal 1m high wrought iron railings as per specification, including posts, all fixings etc. style to be b (hooped) colour green/black. (ref dwg 1)" ,
                UOM = "LM" ,
                AdjustedRate = 138.75f ,
            };

            mpp.Insert(e122);

            #endregion

            // Raked style b at 168.48, a factor of 1.2143 over 914.
            var mpq = mConnection;
            #region Entity

            // The note before "railings" has a double space after the colon, as in every raked
            // row.
            var e123 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "915",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1000mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIT NOMINAL 1M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE B (HOOPED). NOTE:  railings on a slope (rake). (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 168.48f ,
            };

            mpq.Insert(e123);

            #endregion

            // Style c, level, at 162.25.
            var mpr = mConnection;
            #region Entity

            // The dearest level style in the 1000mm group.
            var e124 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "916",
            Classification1 = "Gates, fences and posts" ,
            Classification2 = "Metal Fencing 1000mm" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "supply and fit nominal 1m high wrought iron railings as per specification, including posts, all fixings etc. style to be c (arch with circle) colour green/black. (ref dwg 1)" ,
            UOM = "LM" ,
            AdjustedRate = 162.25f ,
            };

            mpr.Insert(e124);

            #endregion

            // Raked style c at 196.9, a factor of about 1.2136.
            var mps = mConnection;
            #region Entity

            // The Description spells out the style name in capitals.
            var e125 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "917",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1000mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIT NOMINAL 1M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE C (ARCH WITH CIRCLE). NOTE:  railings on a slope (rake). (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 196.9f ,
            };

            mps.Insert(e125);

            #endregion

            // Style d, level, at 118.68.
            var mpt = mConnection;
            #region Entity

            // ComponentIds 912 to 923 run in sequence in this group.
            var e126 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "918",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1000mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fit nominal 1m high wrought iron railings as per specification, including posts, all fixings etc. style to be d (diamond) colour green/black. (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 118.68f ,
            };

            mpt.Insert(e126);

            #endregion

            // Raked style d at 144.21.
            var mpu = mConnection;
            #region Entity

            // 144.21 / 118.68 ≈ 1.2151.
            var e127 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "919",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1000mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIT NOMINAL 1M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE D (DIAMOND). NOTE:  railings on a slope (rake). (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 144.21f ,
            };

            mpu.Insert(e127);

            #endregion

            // Style e, level, at 97.8.
            var mpv = mConnection;
            #region Entity

            // The second-cheapest level style after style a.
            var e128 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "920",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1000mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fit nominal 1m high wrought iron railings as per specification, including posts, all fixings etc. style to be e (staggered balls) colour green/black. (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 97.8f ,
            };

            mpv.Insert(e128);

            #endregion

            // Raked style e at 118.97.
            var mpw = mConnection;
            #region Entity

            // That is 21.17 above the level row.
            var e129 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "921",
               Classification1 = "Gates, fences and posts" ,
               Classification2 = "Metal Fencing 1000mm" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "SUPPLY AND FIT NOMINAL 1M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE E (STAGGERED BALLS). NOTE:  railings on a slope (rake). (ref dwg 1)" ,
               UOM = "LM" ,
               AdjustedRate = 118.97f ,
            };

            mpw.Insert(e129);

            #endregion

            // Double gates per "NO" within the 1000mm fencing group.
            var mpx = mConnection;
            #region Entity

            // 702.04 for double gates up to 2.5m wide.
            var e130 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "922",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1000mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fix nominal 1m high double gates (up to 2.5m wide) as per specification, including posts, secured hinges and slide action bolt, style to match fencing. (ref dwg 1)" ,
                 UOM = "NO" ,
                 AdjustedRate = 702.04f ,
            };

            mpx.Insert(e130);

            #endregion

            // Single gates at 513.59.
            var mpy = mConnection;
            #region Entity

            // 188.45 below the double gates.
            var e131 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "923",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Fencing 1000mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "supply and fix nominal 1m high single gates as per specification, including posts, secured hinges and slide action bolt, style to match fencing. (ref dwg 1)" ,
                UOM = "NO" ,
                AdjustedRate = 513.59f ,
            };

            mpy.Insert(e131);

            #endregion

            // "Metal Fencing 1100mm" has two rows, level and raked, both style f.
            var mpz = mConnection;
            #region Entity

            // 402.42 per "LM", the dearest level railing row.
            var e132 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "924",
                  Classification1 = "Gates, fences and posts" ,
                  Classification2 = "Metal Fencing 1100mm" ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "supply and fit nominal 1100mm high wrought iron railings as per specification, including posts, all fixings etc. style to be f (guard fence) colour green. (ref dwg 1)" ,
                  UOM = "LM" ,
                  AdjustedRate = 402.42f ,
            };

            mpz.Insert(e132);

            #endregion

            // Raked style f at 530.37, a factor of about 1.318, larger than the roughly 1.21 of
            // the other groups.
            var mqa = mConnection;
            #region Entity

            // The 1100mm group has no gate rows.
            var e133 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "925",
            Classification1 = "Gates, fences and posts" ,
            Classification2 = "Metal Fencing 1100mm" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "SUPPLY AND FIT NOMINAL 1100MM HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE F (GUARD FENCE). NOTE:  railings on a slope (rake). (ref dwg 1)" ,
            UOM = "LM" ,
            AdjustedRate = 530.37f ,
            };

            mqa.Insert(e133);

            #endregion

            // "Metal Fencing 1500mm" repeats styles a to e plus gates, with ComponentIds 926 to
            // 937.
            var mqb = mConnection;
            #region Entity

            // Style a at 135.88 per "LM".
            var e134 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "926",
               Classification1 = "Gates, fences and posts" ,
               Classification2 = "Metal Fencing 1500mm" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "supply and fit nominal 1.5m high wrought iron railings as per specification, including posts, all fixings etc. style to be a (level balls) colour green/black. (ref dwg 1)" ,
               UOM = "LM" ,
               AdjustedRate = 135.88f ,
            };

            mqb.Insert(e134);

            #endregion

            // Raked style a at 165.01 (factor 1.2144).
            var mqc = mConnection;
            #region Entity

            // Raked rows in this group say "uplift for railings on a slope"; the 1000mm group says
            // only "railings on a slope".
            var e135 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "927",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1500mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIT NOMINAL 1.5M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE A (LEVEL BALLS). NOTE:  uplift for railings on a slope (rake). (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 165.01f ,
            };

            mqc.Insert(e135);

            #endregion

            // Style b at 203. 203f is stored exactly.
            var mqd = mConnection;
            #region Entity

            // 64.12 above the 1000mm style b row.
            var e136 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "928",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1500mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fit nominal 1.5m high wrought iron railings as per specification, including posts, all fixings etc. style to be b (hooped) colour green/black. (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 203f ,
            };

            mqd.Insert(e136);

            #endregion

            // Raked style b at 246.17.
            var mqe = mConnection;
            #region Entity

            // 246.17 / 203 ≈ 1.2127.
            var e137 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "929",
            Classification1 = "Gates, fences and posts" ,
            Classification2 = "Metal Fencing 1500mm" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "SUPPLY AND FIT NOMINAL 1.5M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE B (HOOPED). NOTE:  uplift for railings on a slope (rake). (ref dwg 1)" ,
            UOM = "LM" ,
            AdjustedRate = 246.17f ,
            };

            mqe.Insert(e137);

            #endregion

            // Style c at 238.26.
            var mqf = mConnection;
            #region Entity

            // As in the 1000mm group, style c is the dearest level style here.
            var e138 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "930",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1500mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fit nominal 1.5m high wrought iron railings as per specification, including posts, all fixings etc. style to be c (arch with circle) colour green/black. (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 238.26f ,
            };

            mqf.Insert(e138);

            #endregion

            // Raked style c at 288.8.
            var mqg = mConnection;
            #region Entity

            // 288.8 / 238.26 ≈ 1.2121.
            var e139 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "931",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1500mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIT NOMINAL 1.5M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE C (ARCH WITH CIRCLE). NOTE:  uplift for railings on a slope (rake). (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 288.8f ,
            };

            mqg.Insert(e139);

            #endregion

            // Style d at 172.9.
            var mqh = mConnection;
            #region Entity

            // That is 54.22 above the 1000mm style d.
            var e140 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "932",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1500mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fit nominal 1.5m high wrought iron railings as per specification, including posts, all fixings etc. style to be d (diamond) colour green/black. (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 172.9f ,
            };

            mqh.Insert(e140);

            #endregion

            // Raked style d at 209.77.
            var mqi = mConnection;
            #region Entity

            // 209.77 / 172.9 ≈ 1.2132.
            var e141 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "933",
               Classification1 = "Gates, fences and posts" ,
               Classification2 = "Metal Fencing 1500mm" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "SUPPLY AND FIT NOMINAL 1.5M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE D (DIAMOND). NOTE:  uplift for railings on a slope (rake). (ref dwg 1)" ,
               UOM = "LM" ,
               AdjustedRate = 209.77f ,
            };

            mqi.Insert(e141);

            #endregion

            // Style e at 141.58. This Description has no drawing reference, unlike its neighbours.
            var mqj = mConnection;
            #region Entity

            // A search for the drawing reference text therefore misses this row.
            var e142 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "934",
            Classification1 = "Gates, fences and posts" ,
            Classification2 = "Metal Fencing 1500mm" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "supply and fit nominal 1.5m high wrought iron railings as per specification, including posts, all fixings etc. style to be e (staggered balls) colour green/black" ,
            UOM = "LM" ,
            AdjustedRate = 141.58f ,
            };

            mqj.Insert(e142);

            #endregion

            // Raked style e at 171.9.
            var mqk = mConnection;
            #region Entity

            // 171.9 / 141.58 ≈ 1.2142.
            var e143 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "935",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1500mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIT NOMINAL 1.5M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE E (STAGGERED BALLS). NOTE:  uplift for railings on a slope (rake). (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 171.9f ,
            };

            mqk.Insert(e143);

            #endregion

            // Double gates for 1.5m fencing at 272.87.
            var mql = mConnection;
            #region Entity

            // Cheaper than the 1m double gates (702.04), so rates do not rise with height across
            // groups.
            var e144 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "936",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1500mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fit nominal 1.5m high double gates (up to 2.5m wide) as per specification, including posts, secured hinges and slide action bolt, style to match fencing. (ref dwg 1)" ,
                 UOM = "NO" ,
                 AdjustedRate = 272.87f ,
            };

            mql.Insert(e144);

            #endregion

            // Single gates for 1.5m fencing at 179.74.
            var mqm = mConnection;
            #region Entity

            // 93.13 below the double gates in this group.
            var e145 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "937",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Fencing 1500mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "supply and fit nominal 1.5m high single gates as per specification, including posts, secured hinges and slide action bolt, style to match fencing. (ref dwg 1)" ,
                UOM = "NO" ,
                AdjustedRate = 179.74f ,
            };

            mqm.Insert(e145);

            #endregion

            // "Metal Fencing 1800mm" covers 938 to 949 with the same pattern.
            var mqn = mConnection;
            #region Entity

            // Style a at 156.82.
            var e146 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "938",
                  Classification1 = "Gates, fences and posts" ,
                  Classification2 = "Metal Fencing 1800mm" ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "supply and fit nominal 1.8m high wrought iron railings as per specification, including posts, all fixings etc. style to be a (level balls) colour green/black. (ref dwg 1)" ,
                  UOM = "LM" ,
                  AdjustedRate = 156.82f ,
            };

            mqn.Insert(e146);

            #endregion

            // Raked style a at 190.33.
            var mqo = mConnection;
            #region Entity

            // 190.33 / 156.82 ≈ 1.2137.
            var e147 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "939",
            Classification1 = "Gates, fences and posts" ,
            Classification2 = "Metal Fencing 1800mm" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "SUPPLY AND FIT NOMINAL 1.8M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE A (LEVEL BALLS). NOTE:  uplift for railings on a slope (rake). (ref dwg 1)" ,
            UOM = "LM" ,
            AdjustedRate = 190.33f ,
            };

            mqo.Insert(e147);

            #endregion

            // Style b at 235.13.
            var mqp = mConnection;
            #region Entity

            // 32.13 above the 1500mm style b.
            var e148 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "940",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1800mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fit nominal 1.8m high wrought iron railings as per specification, including posts, all fixings etc. style to be b (hooped) colour green/black. (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 235.13f ,
            };

            mqp.Insert(e148);

            #endregion

            // Raked style b at 285.01.
            var mqq = mConnection;
            #region Entity

            // 285.01 / 235.13 ≈ 1.2121.
            var e149 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "941",
            Classification1 = "Gates, fences and posts" ,
            Classification2 = "Metal Fencing 1800mm" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "SUPPLY AND FIT NOMINAL 1.8M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE B (HOOPED). NOTE:  uplift for railings on a slope (rake). (ref dwg 1)" ,
            UOM = "LM" ,
            AdjustedRate = 285.01f ,
            };

            mqq.Insert(e149);

            #endregion

            // Style c at 276.27.
            var mqr = mConnection;
            #region Entity

            // The dearest level style in this group.
            var e150 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "942",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1800mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fit nominal 1.8m high wrought iron railings as per specification, including posts, all fixings etc. style to be c (arch with circle) colour green/black. (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 276.27f ,
            };

            mqr.Insert(e150);

            #endregion

            // Raked style c at 334.75, the dearest row in the 1800mm group.
            var mqs = mConnection;
            #region Entity

            // 334.75 / 276.27 ≈ 1.2117.
            var e151 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "943",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1800mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIT NOMINAL 1.8M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE C (ARCH WITH CIRCLE). NOTE:  uplift for railings on a slope (rake). (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 334.75f ,
            };

            mqs.Insert(e151);

            #endregion

            // Style d at 200.01.
            var mqt = mConnection;
            #region Entity

            // 27.11 above the 1500mm style d.
            var e152 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "944",
               Classification1 = "Gates, fences and posts" ,
               Classification2 = "Metal Fencing 1800mm" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "supply and fit nominal 1.8m high wrought iron railings as per specification, including posts, all fixings etc. style to be d (diamond) colour green/black. (ref dwg 1)" ,
               UOM = "LM" ,
               AdjustedRate = 200.01f ,
            };

            mqt.Insert(e152);

            #endregion

            // Raked style d at 242.55.
            var mqu = mConnection;
            #region Entity

            // 242.55 / 200.01 ≈ 1.2127.
            var e153 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "945",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1800mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIT NOMINAL 1.8M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE D (DIAMOND). NOTE:  uplift for railings on a slope (rake). (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 242.55f ,
            };

            mqu.Insert(e153);

            #endregion

            // Style e at 163.47.
            var mqv = mConnection;
            #region Entity

            // The cheapest level style in this group apart from style a.
            var e154 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "946",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1800mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fit nominal 1.8m high wrought iron railings as per specification, including posts, all fixings etc. style to be e (staggered balls) colour green/black. (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 163.47f ,
            };

            mqv.Insert(e154);

            #endregion

            // Raked style e at 198.37.
            var mqw = mConnection;
            #region Entity

            // 198.37 / 163.47 ≈ 1.2135.
            var e155 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "947",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Fencing 1800mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "SUPPLY AND FIT NOMINAL 1.8M HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE E (STAGGERED BALLS). NOTE:  uplift for railings on a slope (rake). (ref dwg 1)" ,
                UOM = "LM" ,
                AdjustedRate = 198.37f ,
            };

            mqw.Insert(e155);

            #endregion

            // Double gates at 432.08; the Description notes a larger gate post.
            var mqx = mConnection;
            #region Entity

            // The Description is fully upper case up to the note.
            var e156 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "948",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 1800mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIX NOMINAL 1.8M HIGH DOUBLE GATES (UP TO 2.5M WIDE) AS PER SPECIFICATION, INCLUDING POSTS, SECURED HINGES AND SLIDE ACTION BOLT, STYLE TO MATCH FENCING. NOTE:  gate post size to be increased to 100x100mm box section. (ref dwg 1)" ,
                 UOM = "NO" ,
                 AdjustedRate = 432.08f ,
            };

            mqx.Insert(e156);

            #endregion

            // Single gates at 327.25.
            var mqy = mConnection;
            #region Entity

            // The note reads "to be be increased", kept as written.
            var e157 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "949",
            Classification1 = "Gates, fences and posts" ,
            Classification2 = "Metal Fencing 1800mm" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "SUPPLY AND FIX NOMINAL 1.8M HIGH SINGLE GATES AS PER SPECIFICATION, INCLUDING POSTS, SECURED HINGES AND SLIDE ACTION BOLT, STYLE TO MATCH FENCING. NOTE:  gate post to be be increased to 100x100mm box section. (ref dwg 1)" ,
            UOM = "NO" ,
            AdjustedRate = 327.25f ,
            };

            mqy.Insert(e157);

            #endregion

            // "Metal Fencing 500mm" comes last among the metal fencing groups because of text
            // order.
            var mqz = mConnection;
            #region Entity

            // Style a at 73.06, the cheapest railing row.
            var e158 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "902",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Fencing 500mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "supply and fit nominal 500mm high wrought iron railings as per specification, including posts, all fixings etc. style to be a (level balls) colour green/black. (ref dwg 1)" ,
                UOM = "LM" ,
                AdjustedRate = 73.06f ,
            };

            mqz.Insert(e158);

            #endregion

            // Raked style a at 89.05.
            var mra = mConnection;
            #region Entity

            // 89.05 / 73.06 ≈ 1.2189.
            var e159 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "903",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 500mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIT NOMINAL 500MM HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE A (LEVEL BALLS). NOTE:  railings on a slope (rake). (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 89.05f ,
            };

            mra.Insert(e159);

            #endregion

            // Style b at 106.62.
            var mrb = mConnection;
            #region Entity

            // 32.13 below the 1000mm style b.
            var e160 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "904",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 500mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fit nominal 500mm high wrought iron railings as per specification, including posts, all fixings etc. style to be b (hooped) colour green/black. (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 106.62f ,
            };

            mrb.Insert(e160);

            #endregion

            // Raked style b at 129.63.
            var mrc = mConnection;
            #region Entity

            // 129.63 / 106.62 ≈ 1.2158.
            var e161 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "905",
            Classification1 = "Gates, fences and posts" ,
            Classification2 = "Metal Fencing 500mm" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "SUPPLY AND FIT NOMINAL 500MM HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE B (HOOPED). NOTE:  railings on a slope (rake). (ref dwg 1)" ,
            UOM = "LM" ,
            AdjustedRate = 129.63f ,
            };

            mrc.Insert(e161);

            #endregion

            // Style c at 124.25.
            var mrd = mConnection;
            #region Entity

            // The dearest level style in the 500mm group.
            var e162 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "906",
            Classification1 = "Gates, fences and posts" ,
            Classification2 = "Metal Fencing 500mm" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "supply and fit nominal 500mm high wrought iron railings as per specification, including posts, all fixings etc. style to be c (arch with circle) colour green/black. (ref dwg 1)" ,
            UOM = "LM" ,
            AdjustedRate = 124.25f ,
            };

            mrd.Insert(e162);

            #endregion

            // Raked style c at 150.95.
            var mre = mConnection;
            #region Entity

            // 150.95 / 124.25 ≈ 1.2149.
            var e163 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "907",
               Classification1 = "Gates, fences and posts" ,
               Classification2 = "Metal Fencing 500mm" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "SUPPLY AND FIT NOMINAL 500MM HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE C (ARCH WITH CIRCLE). NOTE:  railings on a slope (rake). (ref dwg 1)" ,
               UOM = "LM" ,
               AdjustedRate = 150.95f ,
            };

            mre.Insert(e163);

            #endregion

            // Style d at 91.57.
            var mrf = mConnection;
            #region Entity

            // 27.11 below the 1000mm style d.
            var e164 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "908",
            Classification1 = "Gates, fences and posts" ,
            Classification2 = "Metal Fencing 500mm" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "supply and fit nominal 500mm high wrought iron railings as per specification, including posts, all fixings etc. style to be d (diamond) colour green/black. (ref dwg 1)" ,
            UOM = "LM" ,
            AdjustedRate = 91.57f ,
            };

            mrf.Insert(e164);

            #endregion

            // Raked style d at 111.44.
            var mrg = mConnection;
            #region Entity

            // Here the style text reads "D DIAMOND)", so a search for "(DIAMOND)" does not find
            // this row.
            var e165 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "909",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 500mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "SUPPLY AND FIT NOMINAL 500MM HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE D DIAMOND). NOTE:  railings on a slope (rake). (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 111.44f ,
            };

            mrg.Insert(e165);

            #endregion

            // Style e at 75.91.
            var mrh = mConnection;
            #region Entity

            // Second-cheapest railing row after 902.
            var e166 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "910",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Metal Fencing 500mm" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply and fit nominal 500mm high wrought iron railings as per specification, including posts, all fixings etc. style to be e (staggered balls) colour green/black. (ref dwg 1)" ,
                 UOM = "LM" ,
                 AdjustedRate = 75.91f ,
            };

            mrh.Insert(e166);

            #endregion

            // Raked style e at 92.5, the last row of the 500mm group.
            var mri = mConnection;
            #region Entity

            // 92.5 / 75.91 ≈ 1.2186. The 500mm group has no gate rows.
            var e167 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "911",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Fencing 500mm" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "SUPPLY AND FIT NOMINAL 500MM HIGH WROUGHT IRON RAILINGS AS PER SPECIFICATION, INCLUDING POSTS, ALL FIXINGS ETC. STYLE TO BE E (STAGGERED BALLS). NOTE:  railings on a slope (rake). (ref dwg 1)" ,
                UOM = "LM" ,
                AdjustedRate = 92.5f ,
            };

            mri.Insert(e167);

            #endregion

            // "Metal Gates" holds five rows with ComponentIds 822 to 824, 955 and 956.
            var mrj = mConnection;
            #region Entity

            // A pedestrian gate at 168.39.
            var e168 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "822",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Gates" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new pedestrian metal gate and concrete/ steel posts. (nominal 1m high)" ,
                UOM = "NO" ,
                AdjustedRate = 168.39f ,
            };

            mrj.Insert(e168);

            #endregion

            // A repair row at 84.8, the same rate as 821 among the timber gates.
            var mrk = mConnection;
            #region Entity

            // The Description lists the repair types in brackets.
            var e169 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "823",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Gates" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "repair existing metal gate (hinge/latch/receiver or similar)" ,
                UOM = "NO" ,
                AdjustedRate = 84.8f ,
            };

            mrk.Insert(e169);

            #endregion

            // A five-bar farm gate at 650.52.
            var mrl = mConnection;
            #region Entity

            // The width appears only in the Description.
            var e170 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "824",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Gates" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new metal 5 bar farm gate on metal posts. (nominal 3m wide)" ,
                UOM = "NO" ,
                AdjustedRate = 650.52f ,
            };

            mrl.Insert(e170);

            #endregion

            // An alley gate at 1800mm, 3140.86.
            var mrm = mConnection;
            #region Entity

            // The Description mixes upper-case and lower-case parts and names fittings by their
            // own text.
            var e171 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "955",
                   Classification1 = "Gates, fences and posts" ,
                   Classification2 = "Metal Gates" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "SUPPLY AND FIX NOMINAL 1800MM HIGH ALLEY GATE INCLUDING POSTS, SECURED HINGES AND SIGNET 40 KEY LATCH, BRITAIN 2003E DOOR CLOSER. MATCH FENCING STYLE. NB:  gate post size increase to 100x100mm box section.(ref dwg 8)" ,
                   UOM = "NO" ,
                   AdjustedRate = 3140.86f ,
            };

            mrm.Insert(e171);

            #endregion

            // An alley gate at 2000mm, 4397.2, the highest rate in the table. A float keeps it to
            // within about 0.00025, since the spacing between floats near 4397 is 2^-11.
            var mrn = mConnection;
            #region Entity

            // 1256.34 above the 1800mm alley gate.
            var e172 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "956",
               Classification1 = "Gates, fences and posts" ,
               Classification2 = "Metal Gates" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "SUPPLY AND FIX NOMINAL 2000MM HIGH ALLEY GATE INCLUDING POSTS, SECURED HINGES AND SIGNET 40 KEY LATCH,BRITAIN 2003E DOOR CLOSER. MATCH FENCING STYLE. NB:  gate post size increase to 100x100mm box section.(ref dwg 8)" ,
               UOM = "NO" ,
               AdjustedRate = 4397.2f ,
            };

            mrn.Insert(e172);

            #endregion

            // Classification2 "Metal Knee Rail Fencing. " ends with a full stop and a space; exact
            // matches must include both.
            var mro = mConnection;
            #region Entity

            // Knee rail fencing at 43.97 per "LM", the same figure as 839 and 604.
            var e173 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "950",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Knee Rail Fencing. " ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "supply and fit nominal 500mm high knee rail fencing as per specification, including posts, all fixings etc. (ref dwg 5)" ,
                UOM = "LM" ,
                AdjustedRate = 43.97f ,
            };

            mro.Insert(e173);

            #endregion

            // Double gates in this group carry "LM" as their unit, while the single gates (952)
            // carry "NO".
            var mrp = mConnection;
            #region Entity

            // 125.63, also found on 959.
            var e174 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "951",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Knee Rail Fencing. " ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "supply and fix nominal 500mm high knee rail double gates as per specification, including posts secured hinges,hasp and staple style lock (rdha to supply pad lock), style to match fencing" ,
                UOM = "LM" ,
                AdjustedRate = 125.63f ,
            };

            mrp.Insert(e174);

            #endregion

            // Single knee-rail gates at 301.52 per "NO".
            var mrq = mConnection;
            #region Entity

            // More than double the 951 rate, though the units differ.
            var e175 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "952",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Metal Knee Rail Fencing. " ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "supply and fix nominal 500mm high knee rail single gates as per specification, including posts, secured hinges, hasp and staple style lock (rdha to supply pad lock), style to match fencing. (ref dwg 5)" ,
                UOM = "NO" ,
                AdjustedRate = 301.52f ,
            };

            mrq.Insert(e175);

            #endregion

            // "Pallisade Fencing" is spelled with a double "l", while the Descriptions say
            // "palisade". Filters on Classification2 must use the double-"l" form.
            var mrr = mConnection;
            #region Entity

            // A timber palisade gate at 63.6.
            var e176 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "818",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Pallisade Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new timber palisade gate and concrete posts. (nominal 1m high) inc all ironmongery and gate stops" ,
                UOM = "NO" ,
                AdjustedRate = 63.6f ,
            };

            mrr.Insert(e176);

            #endregion

            // A palisade fence with posts, per "LM".
            var mrs = mConnection;
            #region Entity

            // 71.24 per "LM"; the Description ends with a space.
            var e177 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "801",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Pallisade Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new palisade fence, and posts. panels fixed to cleats, bolted to concrete posts. n/e 1m high " ,
                UOM = "LM" ,
                AdjustedRate = 71.24f ,
            };

            mrs.Insert(e177);

            #endregion

            // "Panel Fencing" holds nine rows: three whole-fence rows per "LM" and six panel rows
            // per "NO".
            var mrt = mConnection;
            #region Entity

            // Up to 1.20m high at 46.45 per "LM".
            var e178 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "802",
                     Classification1 = "Gates, fences and posts" ,
                     Classification2 = "Panel Fencing" ,
                     Classification3 = "(NOT CATEGORISED)" ,
                     Description = "provide panel fence, inc new timber panel fencing, (any panel style) with concrete post and gravel boarding. n/e 1.20m high. (ref dwg 2and3)" ,
                     UOM = "LM" ,
                     AdjustedRate = 46.45f ,
            };

            mrt.Insert(e178);

            #endregion

            // Up to 1.50m at 48.97, 2.52 above 802.
            var mru = mConnection;
            #region Entity

            // The Description says "gravel board" where 802 says "gravel boarding".
            var e179 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "803",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Panel Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide panel fence, inc new timber panel fencing, (any panel style) with concrete post and gravel board. n/e 1.50m high. (ref dwg 2and3)" ,
                UOM = "LM" ,
                AdjustedRate = 48.97f ,
            };

            mru.Insert(e179);

            #endregion

            // Up to 1.80m at 52.4.
            var mrv = mConnection;
            #region Entity

            // 3.43 above the 1.50m row.
            var e180 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "804",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Panel Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide panel fence, inc new timber panel fencing, (any panel style) with concrete post and gravel board. n/e 1.80m high. (ref dwg 2and3)" ,
                UOM = "LM" ,
                AdjustedRate = 52.4f ,
            };

            mrv.Insert(e180);

            #endregion

            // Panel-only rows start here, counted per "NO".
            var mrw = mConnection;
            #region Entity

            // 22.22 for feather-edge panels up to 0.9m; the Description has a double space after
            // "panels".
            var e181 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "811",
                   Classification1 = "Gates, fences and posts" ,
                   Classification2 = "Panel Fencing" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "impregnated timber panels  - nominal 10mm vertical feather edge boards. 4nr 75mm x 20mm rear cross rails at top and bottom, with central rail height n/e 0.9m. 50mm weather capping to top edge." ,
                   UOM = "NO" ,
                   AdjustedRate = 22.22f ,
            };

            mrw.Insert(e181);

            #endregion

            // The 1.2m feather-edge panel at 24.48.
            var mrx = mConnection;
            #region Entity

            // The Description ends with a space.
            var e182 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "812",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Panel Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "impregnated timber panels - nominal 10mm vertical feather edge boards. 4nr 75mm x 20mm rear cross rails at top and bottom, with central rail height 1.2m. 50mm weather capping to top edge. " ,
                UOM = "NO" ,
                AdjustedRate = 24.48f ,
            };

            mrx.Insert(e182);

            #endregion

            // The 1.5m feather-edge panel at 25.47.
            var mry = mConnection;
            #region Entity

            // The Description has a double space before "at top".
            var e183 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "813",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Panel Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "impregnated timber panels - nominal 10mm vertical feather edge boards. 4nr 75mm x 20mm rear cross rails  at top and bottom, with central rail height 1.5m. 50mm weather capping to top edge. " ,
                UOM = "NO" ,
                AdjustedRate = 25.47f ,
            };

            mry.Insert(e183);

            #endregion

            // Palisade panels start here at 35.39.
            var mrz = mConnection;
            #region Entity

            // The Description ends with a stray "t" after the full stop, kept as written.
            var e184 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "814",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Panel Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "impregnated timber panels - nominal 75mm palisade. panels to have 2nr 75mm x 20mm rear cross rails at top and bottom, n/e 0.9m. t" ,
                UOM = "NO" ,
                AdjustedRate = 35.39f ,
            };

            mrz.Insert(e184);

            #endregion

            // The 1.2m palisade panel at 37.9.
            var msa = mConnection;
            #region Entity

            // 2.51 above the 0.9m palisade panel.
            var e185 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "815",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Panel Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "impregnated timber panels - nominal 75mm palisade. panels to have 2nr 75mm x 20mm rear cross rails  at top and bottom, 1.2m. " ,
                UOM = "NO" ,
                AdjustedRate = 37.9f ,
            };

            msa.Insert(e185);

            #endregion

            // The 1.5m palisade panel at 45.44.
            var msb = mConnection;
            #region Entity

            // The dearest of the six panel rows.
            var e186 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "816",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Panel Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "impregnated timber panels - nominal 75mm palisade. panels to have 2nr 75mm x 20mm rear cross rails at top and bottom, 1.5m. " ,
                UOM = "NO" ,
                AdjustedRate = 45.44f ,
            };

            msb.Insert(e186);

            #endregion

            // "Pedestrian guard rail" holds one row, 954.
            var msc = mConnection;
            #region Entity

            // 478.84 per "LM"; the Description ends with four spaces.
            var e187 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "954",
                    Classification1 = "Gates, fences and posts" ,
                    Classification2 = "Pedestrian guard rail" ,
                    Classification3 = "(NOT CATEGORISED)" ,
                    Description = "supply and fix nominal 1050mm high pedestrian guard raill as per specification.(ref dwg 12)    " ,
                    UOM = "LM" ,
                    AdjustedRate = 478.84f ,
            };

            msc.Insert(e187);

            #endregion

            // "Rail Fencing" holds a fence row and a gate row.
            var msd = mConnection;
            #region Entity

            // 28.77 per "LM" for the timber rail fence.
            var e188 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "832",
                 Classification1 = "Gates, fences and posts" ,
                 Classification2 = "Rail Fencing" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide 100mm x 100mm timber rail fence, n/e 0.60m high, including 150mm posts and straps. (ref dwg 5)" ,
                 UOM = "LM" ,
                 AdjustedRate = 28.77f ,
            };

            msd.Insert(e188);

            #endregion

            // The gate to that fence, per "NO".
            var mse = mConnection;
            #region Entity

            // 100.11 per gate.
            var e189 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "833",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Rail Fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide gate to 100mm x 100mm timber rail fence, n/e 0.60m high, including all 150mm posts and straps, ironmongery. (ref dwg 5)" ,
                UOM = "NO" ,
                AdjustedRate = 100.11f ,
            };

            mse.Insert(e189);

            #endregion

            // "Recycled PVC fencing" holds three rows.
            var msf = mConnection;
            #region Entity

            // 130.92 per "LM" for 1.20m.
            var e190 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "834",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Recycled PVC fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide pvc palisade fence, n/e 1.20m high, including cleats 2 cross rails, pales and expansion joints, made on site bolted to new concrete posts. (ref dwg 4)" ,
                UOM = "LM" ,
                AdjustedRate = 130.92f ,
            };

            msf.Insert(e190);

            #endregion

            // 1.80m with pales on one side at 133.84.
            var msg = mConnection;
            #region Entity

            // Only 2.92 above the 1.20m row; the Description has extra spaces before "(1 side)".
            var e191 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "835",
               Classification1 = "Gates, fences and posts" ,
               Classification2 = "Recycled PVC fencing" ,
               Classification3 = "(NOT CATEGORISED)" ,
               Description = "provide pvc palisade fence, n/e 1.80m high, including cleats 3 cross rails, pales    (1 side) and expansion joints, made on site bolted to new concrete posts. (ref dwg 4)" ,
               UOM = "LM" ,
               AdjustedRate = 133.84f ,
            };

            msg.Insert(e191);

            #endregion

            // 1.80m with pales on both sides at 342.3.
            var msh = mConnection;
            #region Entity

            // 208.46 above the one-sided version.
            var e192 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "836",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Recycled PVC fencing" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide pvc palisade fence, n/e 1.80m high, including cleats 3 cross rails, pales    (2 sides) and expansion joints, made on site bolted to new concrete posts. (ref dwg 4)" ,
                UOM = "LM" ,
                AdjustedRate = 342.3f ,
            };

            msh.Insert(e192);

            #endregion

            // "Security Fan" holds one row.
            var msi = mConnection;
            #region Entity

            // 439.72 per "NO".
            var e193 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "960",
                    Classification1 = "Gates, fences and posts" ,
                    Classification2 = "Security Fan" ,
                    Classification3 = "(NOT CATEGORISED)" ,
                    Description = "supply and fix nominal 1500mm high security fan as per specification. (ref dwg 10)" ,
                    UOM = "NO" ,
                    AdjustedRate = 439.72f ,
            };

            msi.Insert(e193);

            #endregion

            // "Timber Gates" holds three rows, 819 to 821.
            var msj = mConnection;
            #region Entity

            // A solid timber gate at 143.87.
            var e194 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "819",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Timber Gates" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new solid timber gate and concrete posts. (nominal 1.8m high) inc all ironmongery and gate stops" ,
                UOM = "NO" ,
                AdjustedRate = 143.87f ,
            };

            msj.Insert(e194);

            #endregion

            // Vehicle double gates at 820.12.
            var msk = mConnection;
            #region Entity

            // 676.25 above the solid pedestrian gate.
            var e195 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "820",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Timber Gates" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new vehicle timber double gates and concrete posts. (nominal 1m high 2.4m wide)" ,
                UOM = "NO" ,
                AdjustedRate = 820.12f ,
            };

            msk.Insert(e195);

            #endregion

            // A repair row at 84.8, matching 823 for metal gates.
            var msl = mConnection;
            #region Entity

            // 821 and 823 differ in Classification2 and wording but share unit and rate.
            var e196 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "821",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Timber Gates" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "repair ironmongery to existing timber gate (hinge/latch/receiver or similar)" ,
                UOM = "NO" ,
                AdjustedRate = 84.8f ,
            };

            msl.Insert(e196);

            #endregion

            // "Trellis" holds one row and is the last Classification2 in the fencing group.
            var msm = mConnection;
            #region Entity

            // 29.11 per "NO"; the Description spells "panelst" as written.
            var e197 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "817",
                Classification1 = "Gates, fences and posts" ,
                Classification2 = "Trellis" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "impregnated trellis topper panelst - 1800mm x 300mm square trellis panels. panels with 100mm squares. framing to be nominal 45mm x 50mm with 25mm x 12mm trellis battens. " ,
                UOM = "NO" ,
                AdjustedRate = 29.11f ,
            };

            msm.Insert(e197);

            #endregion

            // "Handrails and Bollards" starts here with two barrier rows.
            var msn = mConnection;
            #region Entity

            // A pedestrian barrier at 138.2 per "LM".
            var e198 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1008",
                 Classification1 = "Handrails and Bollards" ,
                 Classification2 = "Barriers and Bollards" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide tube and clamp pedestrian barrier, nominal 1100mm high, with midrail" ,
                 UOM = "LM" ,
                 AdjustedRate = 138.2f ,
            };

            msn.Insert(e198);

            #endregion

            // Bollard renewal per "NO".
            var mso = mConnection;
            #region Entity

            // 292.08, the dearest row in this group.
            var e199 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1009",
                 Classification1 = "Handrails and Bollards" ,
                 Classification2 = "Barriers and Bollards" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "renewing existing concrete bollard, bollards, removing concrete bollard, concrete bollard set in concrete mix c15, excavating and removing excavated material from site. finished 900mm high" ,
                 UOM = "NO" ,
                 AdjustedRate = 292.08f ,
            };

            mso.Insert(e199);

            #endregion

            // "Handrails" holds five rows.
            var msp = mConnection;
            #region Entity

            // Renewing a steel handrail at 131.72 per "LM".
            var e200 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1006",
                Classification1 = "Handrails and Bollards" ,
                Classification2 = "Handrails" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "renewing existing tube and clamp steel handrail, with midrail 900mm-1m high" ,
                UOM = "LM" ,
                AdjustedRate = 131.72f ,
            };

            msp.Insert(e200);

            #endregion

            // A new handrail at 113.07, 18.65 below the renewal row.
            var msq = mConnection;
            #region Entity

            // 1006 and 1007 differ only in the opening verb of Description.
            var e201 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1007",
            Classification1 = "Handrails and Bollards" ,
            Classification2 = "Handrails" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "provide new tube and clamp steel handrail, with midrail 900mm-1m high" ,
            UOM = "LM" ,
            AdjustedRate = 113.07f ,
            };

            msq.Insert(e201);

            #endregion

            // A wall-mounted handrail on an l bracket, 65.33.
            var msr = mConnection;
            #region Entity

            // The bracket type appears only in brackets in Description.
            var e202 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "957",
                   Classification1 = "Handrails and Bollards" ,
                   Classification2 = "Handrails" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "supply and fix wall mounted handrail/non circular handrail (l bracket) as per specification. (ref dwg 9)" ,
                   UOM = "LM" ,
                   AdjustedRate = 65.33f ,
            };

            msr.Insert(e202);

            #endregion

            // The straight-bracket version at 56.54.
            var mss = mConnection;
            #region Entity

            // 8.79 below the l-bracket row.
            var e203 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "958",
                     Classification1 = "Handrails and Bollards" ,
                     Classification2 = "Handrails" ,
                     Classification3 = "(NOT CATEGORISED)" ,
                     Description = "supply and fix wall mounted handrail/non circular handrail (straight bracket) as per specification. (ref dwg 9)" ,
                     UOM = "LM" ,
                     AdjustedRate = 56.54f ,
            };

            mss.Insert(e203);

            #endregion

            // A floor-mounted double handrail at 125.63.
            var mst = mConnection;
            #region Entity

            // The last row with the "Handrails and Bollards" Classification1.
            var e204 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "959",
                Classification1 = "Handrails and Bollards" ,
                Classification2 = "Handrails" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "supply and fit floor mounted, double handrail as per specification. (ref dwg 9)" ,
                UOM = "LM" ,
                AdjustedRate = 125.63f ,
            };

            mst.Insert(e204);

            #endregion

            // "Site Clearance / Demolitions" starts here. Its Classification1 contains " / " with
            // spaces, to be matched exactly.
            var msu = mConnection;
            #region Entity

            // 16.62 per "M2" to take down 100mm brickwork.
            var e205 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "208",
                   Classification1 = "Site Clearance / Demolitions" ,
                   Classification2 = "Brickwork" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "take down existing 100mm brickwork and dispose off site" ,
                   UOM = "M2" ,
                   AdjustedRate = 16.62f ,
            };

            msu.Insert(e205);

            #endregion

            // 225mm brickwork at 26.3.
            var msv = mConnection;
            #region Entity

            // 9.68 above the 100mm row.
            var e206 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "209",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Brickwork" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "take down existing 225mm brickwork and dispose off site" ,
                 UOM = "M2" ,
                 AdjustedRate = 26.3f ,
            };

            msv.Insert(e206);

            #endregion

            // "Concrete and concrete paving" holds five rows split by material and area.
            var msw = mConnection;
            #region Entity

            // 25.1 per "M2" for concrete up to 3m2.
            var e207 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "201",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Concrete and concrete paving" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "take up existing concrete up to 150mm deep and dispose off site to tip or recycling unit up to 3m2" ,
                 UOM = "M2" ,
                 AdjustedRate = 25.1f ,
            };

            msw.Insert(e207);

            #endregion

            // Over 3m2 at 23.06, 2.04 less per "M2".
            var msx = mConnection;
            #region Entity

            // 201 and 202 differ only in "up to" or "over" before 3m2.
            var e208 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "202",
                  Classification1 = "Site Clearance / Demolitions" ,
                  Classification2 = "Concrete and concrete paving" ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "take up existing concrete up to 150mm deep and dispose off site to tip or recycling unit over 3m2" ,
                  UOM = "M2" ,
                  AdjustedRate = 23.06f ,
            };

            msx.Insert(e208);

            #endregion

            // Paving slabs up to 3m2 at 12.55.
            var msy = mConnection;
            #region Entity

            // Half the rate of concrete removal for the same area band.
            var e209 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "203",
                Classification1 = "Site Clearance / Demolitions" ,
                Classification2 = "Concrete and concrete paving" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "take up existing paving slabs and dispose off site to tip or recycling unit up to 3m2" ,
                UOM = "M2" ,
                AdjustedRate = 12.55f ,
            };

            msy.Insert(e209);

            #endregion

            // Paving slabs over 3m2 at 11.53.
            var msz = mConnection;
            #region Entity

            // 1.02 below the smaller-area row.
            var e210 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "204",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Concrete and concrete paving" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "take up existing paving slabs and dispose off site to tip or recycling unit over 3m2" ,
                 UOM = "M2" ,
                 AdjustedRate = 11.53f ,
            };

            msz.Insert(e210);

            #endregion

            // Step removal is counted per "NO".
            var mta = mConnection;
            #region Entity

            // 52.82 per step.
            var e211 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "207",
                  Classification1 = "Site Clearance / Demolitions" ,
                  Classification2 = "Concrete and concrete paving" ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "remove concrete steps nominal 1m wide. take up and dispose off site to tip or recycling unit." ,
                  UOM = "NO" ,
                  AdjustedRate = 52.82f ,
            };

            mta.Insert(e211);

            #endregion

            // "Fences" holds eight rows, 210 to 217.
            var mtb = mConnection;
            #region Entity

            // Panel fence removal at 13.87 per "LM".
            var e212 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "210",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Fences" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "remove existing panel fence and posts and dispose off site (any height)" ,
                 UOM = "LM" ,
                 AdjustedRate = 13.87f ,
            };

            mtb.Insert(e212);

            #endregion

            // Concrete post removal up to 1800mm at 26.12.
            var mtc = mConnection;
            #region Entity

            // Counted per "NO".
            var e213 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "211",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Fences" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "remove fence/gate posts - concrete up to 1800mm in isolation" ,
                 UOM = "NO" ,
                 AdjustedRate = 26.12f ,
            };

            mtc.Insert(e213);

            #endregion

            // Concrete post removal at 2400mm, 30.56.
            var mtd = mConnection;
            #region Entity

            // 4.44 above the shorter post.
            var e214 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "212",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Fences" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "remove fence posts - concrete 2400mm in isolation" ,
                 UOM = "NO" ,
                 AdjustedRate = 30.56f ,
            };

            mtd.Insert(e214);

            #endregion

            // Timber post removal at 23.16.
            var mte = mConnection;
            #region Entity

            // 2.96 below the concrete post of the same height.
            var e215 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "213",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Fences" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "remove fence/gate posts - timber up to 1800mm in isolation" ,
                 UOM = "NO" ,
                 AdjustedRate = 23.16f ,
            };

            mte.Insert(e215);

            #endregion

            // Gravel board removal at 27.35.
            var mtf = mConnection;
            #region Entity

            // The Description ends with a space.
            var e216 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "214",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Fences" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "remove gravel boards - in isolation " ,
                 UOM = "NO" ,
                 AdjustedRate = 27.35f ,
            };

            mtf.Insert(e216);

            #endregion

            // Panel-only removal at 14.29 per "NO".
            var mtg = mConnection;
            #region Entity

            // The size is noted as "(any size)".
            var e217 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "215",
                   Classification1 = "Site Clearance / Demolitions" ,
                   Classification2 = "Fences" ,
                   Classification3 = "(NOT CATEGORISED)" ,
                   Description = "remove timber fence panels only. (any size)" ,
                   UOM = "NO" ,
                   AdjustedRate = 14.29f ,
            };

            mtg.Insert(e217);

            #endregion

            // Gate and post removal at 17.25.
            var mth = mConnection;
            #region Entity

            // "(any type)" covers both metal and timber gates in one row.
            var e218 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "216",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Fences" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "remove existing metal/timber pedestrian gate and posts (any type)" ,
                 UOM = "NO" ,
                 AdjustedRate = 17.25f ,
            };

            mth.Insert(e218);

            #endregion

            // Chain-link removal per "LM".
            var mti = mConnection;
            #region Entity

            // 12.81, the last of the Fences rows.
            var e219 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "217",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Fences" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "remove existing chainlink fence and posts dispose off site." ,
                 UOM = "LM" ,
                 AdjustedRate = 12.81f ,
            };

            mti.Insert(e219);

            #endregion

            // "Garden furniture" holds this one row.
            var mtj = mConnection;
            #region Entity

            // 20.81 per "NO".
            var e220 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "222",
                Classification1 = "Site Clearance / Demolitions" ,
                Classification2 = "Garden furniture" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "remove existing clothes line post in isolation" ,
                UOM = "NO" ,
                AdjustedRate = 20.81f ,
            };

            mtj.Insert(e220);

            #endregion

            // "Organic material" holds four rows.
            var mtk = mConnection;
            #region Entity

            // Hedge trimming at 4.19 per "LM".
            var e221 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "218",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Organic material" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "lightly trim existing hedge to allow working room" ,
                 UOM = "LM" ,
                 AdjustedRate = 4.19f ,
            };

            mtk.Insert(e221);

            #endregion

            // Hedge removal at 10.52 per "LM".
            var mtl = mConnection;
            #region Entity

            // 6.33 above trimming.
            var e222 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "219",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Organic material" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "grub up and remove existing hedges and small bushes" ,
                 UOM = "LM" ,
                 AdjustedRate = 10.52f ,
            };

            mtl.Insert(e222);

            #endregion

            // Tree removal per "NO".
            var mtm = mConnection;
            #region Entity

            // 241.58, the dearest site clearance row.
            var e223 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "220",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Organic material" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "grub up and remove existing semi mature trees" ,
                 UOM = "NO" ,
                 AdjustedRate = 241.58f ,
            };

            mtm.Insert(e223);

            #endregion

            // Vegetation clearance per "M2".
            var mtn = mConnection;
            #region Entity

            // 6.67 per "M2".
            var e224 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "221",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Organic material" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "vegetation and moss clearance, general areas" ,
                 UOM = "M2" ,
                 AdjustedRate = 6.67f ,
            };

            mtn.Insert(e224);

            #endregion

            // "Tarmac" holds two rows split at 3m2.
            var mto = mConnection;
            #region Entity

            // 35.96 for areas up to 3m2.
            var e225 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "205",
                Classification1 = "Site Clearance / Demolitions" ,
                Classification2 = "Tarmac" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "take up existing tarmacadam surface up to 150mm deep and dispose off site to tip or recycling unit up to 3m2" ,
                UOM = "M2" ,
                AdjustedRate = 35.96f ,
            };

            mto.Insert(e225);

            #endregion

            // Over 3m2 at 16.04, less than half the small-area rate.
            var mtp = mConnection;
            #region Entity

            // The last row with the "Site Clearance / Demolitions" Classification1.
            var e226 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "206",
                 Classification1 = "Site Clearance / Demolitions" ,
                 Classification2 = "Tarmac" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "take up existing tarmacadam surface up to 150mm deep and dispose off site to tip or recycling unit over 3m2" ,
                 UOM = "M2" ,
                 AdjustedRate = 16.04f ,
            };

            mtp.Insert(e226);

            #endregion

            // "Tarmacadam Works" starts here. Its ComponentIds 601 to 609 sit beside 610, which
            // belongs to Concrete Works.
            var mtq = mConnection;
            #region Entity

            // 4.88 per "M2" for 100mm of sub base.
            var e227 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "601",
                     Classification1 = "Tarmacadam Works" ,
                     Classification2 = "MOT Type 1" ,
                     Classification3 = "(NOT CATEGORISED)" ,
                     Description = "provide well compacted mot type 1 sub base, nominal 100mm thick" ,
                     UOM = "M2" ,
                     AdjustedRate = 4.88f ,
            };

            mtq.Insert(e227);

            #endregion

            // 150mm at 6.97.
            var mtr = mConnection;
            #region Entity

            // The rise is 2.09, not a straight 1.5 times 4.88 (7.32).
            var e228 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "602",
                Classification1 = "Tarmacadam Works" ,
                Classification2 = "MOT Type 1" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide well compacted mot type 1 sub base, nominal 150mm thick" ,
                UOM = "M2" ,
                AdjustedRate = 6.97f ,
            };

            mtr.Insert(e228);

            #endregion

            // 250mm at 11.39.
            var mts = mConnection;
            #region Entity

            // 4.42 above the 150mm row.
            var e229 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "603",
                Classification1 = "Tarmacadam Works" ,
                Classification2 = "MOT Type 1" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide well compacted mot type 1 sub base, nominal 250mm thick" ,
                UOM = "M2" ,
                AdjustedRate = 11.39f ,
            };

            mts.Insert(e229);

            #endregion

            // "Preparation and Bitumen Courses" holds six rows.
            var mtt = mConnection;
            #region Entity

            // 43.97 per "M2" for a 40mm base course.
            var e230 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "604",
                Classification1 = "Tarmacadam Works" ,
                Classification2 = "Preparation and Bitumen Courses" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide dense bitumen base course, 40mm thick" ,
                UOM = "M2" ,
                AdjustedRate = 43.97f ,
            };

            mtt.Insert(e230);

            #endregion

            // A 20mm wearing course at 31.41.
            var mtu = mConnection;
            #region Entity

            // 31.41 also appears on 609.
            var e231 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "605",
                 Classification1 = "Tarmacadam Works" ,
                 Classification2 = "Preparation and Bitumen Courses" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide dense bitumen wearing course, 20mm thick" ,
                 UOM = "M2" ,
                 AdjustedRate = 31.41f ,
            };

            mtu.Insert(e231);

            #endregion

            // The make-good row is per "LM", unlike its "M2" neighbours.
            var mtv = mConnection;
            #region Entity

            // 83.74 per "LM"; the Description opens with an upper-case label and ends with spaces.
            var e232 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "606",
                Classification1 = "Tarmacadam Works" ,
                Classification2 = "Preparation and Bitumen Courses" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "MAKE GOOD TARMAC:  nominal width 300mm. inc sub base, 40mm binder, 20mm surface (bituminous material)   " ,
                UOM = "LM" ,
                AdjustedRate = 83.74f ,
            };

            mtv.Insert(e232);

            #endregion

            // Planing up to 40mm at 92.13 per "M2".
            var mtw = mConnection;
            #region Entity

            // The dearest "M2" row in this group.
            var e233 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "607",
                 Classification1 = "Tarmacadam Works" ,
                 Classification2 = "Preparation and Bitumen Courses" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "cold planning, up to 40mm depth" ,
                 UOM = "M2" ,
                 AdjustedRate = 92.13f ,
            };

            mtw.Insert(e233);

            #endregion

            // Extra-over tack coat at 0.38, the lowest rate in the table. As a float, 0.38 is held
            // to within about 3e-8.
            var mtx = mConnection;
            #region Entity

            // Priced on top of the surfacing rows, as its "extra over" wording states.
            var e234 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "608",
                  Classification1 = "Tarmacadam Works" ,
                  Classification2 = "Preparation and Bitumen Courses" ,
                  Classification3 = "(NOT CATEGORISED)" ,
                  Description = "extra over for providing bituminous tack coat prior to laying bitmac finish" ,
                  UOM = "M2" ,
                  AdjustedRate = 0.38f ,
            };

            mtx.Insert(e234);

            #endregion

            // Overlay at 31.41, the same as 605.
            var mty = mConnection;
            #region Entity

            // The last Tarmacadam row.
            var e235 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "609",
                Classification1 = "Tarmacadam Works" ,
                Classification2 = "Preparation and Bitumen Courses" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "prepare surfaces and overlay with dense bitumen macadam wearing course minimum 25mm thick to existing surface" ,
                UOM = "M2" ,
                AdjustedRate = 31.41f ,
            };

            mty.Insert(e235);

            #endregion

            // "Tool Storage Sheds" leaves Classification2 and Classification3 as "(NOT
            // CATEGORISED)".
            var mtz = mConnection;
            #region Entity

            // A 7' x 5' shed at 768.25; the Description uses a foot mark inside a C# string with
            // no escaping needed.
            var e236 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1012",
                Classification1 = "Tool Storage Sheds" ,
                Classification2 = "(NOT CATEGORISED)" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "supply, erect and fix 7' x 5' metal shed (asgard flexistore 1522 or similar) to concrete base measured elsewhere" ,
                UOM = "NO" ,
                AdjustedRate = 768.25f ,
            };

            mtz.Insert(e236);

            #endregion

            // A 5' x 3' shed at 622.68.
            var mua = mConnection;
            #region Entity

            // 145.57 below the larger shed.
            var e237 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1013",
                 Classification1 = "Tool Storage Sheds" ,
                 Classification2 = "(NOT CATEGORISED)" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "supply, erect and fix 5' x 3' metal shed (asgard vanguard shed van1 or similar) to concrete base measured elsewhere" ,
                 UOM = "NO" ,
                 AdjustedRate = 622.68f ,
            };

            mua.Insert(e237);

            #endregion

            // "Topsoil Grass seed and Turf" holds seven rows, 1101 to 1107, all per "M2".
            var mub = mConnection;
            #region Entity

            // 150mm of imported topsoil at 9.91.
            var e238 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1101",
                     Classification1 = "Topsoil Grass seed and Turf" ,
                     Classification2 = "(NOT CATEGORISED)" ,
                     Classification3 = "(NOT CATEGORISED)" ,
                     Description = "top soiling (imported) 150mm thickness, in landscape areas." ,
                     UOM = "M2" ,
                     AdjustedRate = 9.91f ,
            };

            mub.Insert(e238);

            #endregion

            // 250mm at 16.06.
            var muc = mConnection;
            #region Entity

            // 6.15 above the 150mm row; the Description reads "sin landscape" as written.
            var e239 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1102",
                 Classification1 = "Topsoil Grass seed and Turf" ,
                 Classification2 = "(NOT CATEGORISED)" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "top soiling,(imported) 250mm thickness, sin landscape areas" ,
                 UOM = "M2" ,
                 AdjustedRate = 16.06f ,
            };

            muc.Insert(e239);

            #endregion

            // Weed control at 1.88 per "M2".
            var mud = mConnection;
            #region Entity

            // One of the lowest rates in the table.
            var e240 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1103",
                 Classification1 = "Topsoil Grass seed and Turf" ,
                 Classification2 = "(NOT CATEGORISED)" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "total weed control with approved translocated glyphosate based herbicide, in landscape areas" ,
                 UOM = "M2" ,
                 AdjustedRate = 1.88f ,
            };

            mud.Insert(e240);

            #endregion

            // Cultivation at 0.63 per "M2".
            var mue = mConnection;
            #region Entity

            // The second-lowest rate after 608.
            var e241 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1104",
                 Classification1 = "Topsoil Grass seed and Turf" ,
                 Classification2 = "(NOT CATEGORISED)" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "cultivate soil to a depth of 150mm" ,
                 UOM = "M2" ,
                 AdjustedRate = 0.63f ,
            };

            mue.Insert(e241);

            #endregion

            // Fertilizer at 6.28 per "M2".
            var muf = mConnection;
            #region Entity

            // 6.28 also appears on 844 and 845 as the corner-post step, with no link between them.
            var e242 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1105",
                Classification1 = "Topsoil Grass seed and Turf" ,
                Classification2 = "(NOT CATEGORISED)" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide slow release fertilizer" ,
                UOM = "M2" ,
                AdjustedRate = 6.28f ,
            };

            muf.Insert(e242);

            #endregion

            // Seeding at 0.94 per "M2".
            var mug = mConnection;
            #region Entity

            // The seed mix is named only in Description.
            var e243 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1106",
            Classification1 = "Topsoil Grass seed and Turf" ,
            Classification2 = "(NOT CATEGORISED)" ,
            Classification3 = "(NOT CATEGORISED)" ,
            Description = "grass seeding, mix type a22 as specification" ,
            UOM = "M2" ,
            AdjustedRate = 0.94f ,
            };

            mug.Insert(e243);

            #endregion

            // Turf at 7.54 per "M2".
            var muh = mConnection;
            #region Entity

            // 6.60 above seeding.
            var e244 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1107",
                Classification1 = "Topsoil Grass seed and Turf" ,
                Classification2 = "(NOT CATEGORISED)" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide turf as specification" ,
                UOM = "M2" ,
                AdjustedRate = 7.54f ,
            };

            muh.Insert(e244);

            #endregion

            // "Traffic Management " ends with a space, like the drainage and brickwork
            // Classification1 values.
            var mui = mConnection;
            #region Entity

            // The only row with unit "WEEK", at 171.8.
            var e245 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "101",
                 Classification1 = "Traffic Management " ,
                 Classification2 = "(NOT CATEGORISED)" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provision of traffic management system (portable traffic signals on single carriageway two way)" ,
                 UOM = "WEEK" ,
                 AdjustedRate = 171.8f ,
            };

            mui.Insert(e245);

            #endregion

            // "Washing Posts and Dryers" holds five rows, 1001 to 1005.
            var muj = mConnection;
            #region Entity

            // A rotary drier at 69.1.
            var e246 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1001",
                    Classification1 = "Washing Posts and Dryers" ,
                    Classification2 = "(NOT CATEGORISED)" ,
                    Classification3 = "(NOT CATEGORISED)" ,
                    Description = "provide new domestic rotary clothes drier" ,
                    UOM = "NO" ,
                    AdjustedRate = 69.1f ,
            };

            muj.Insert(e246);

            #endregion

            // Renewing a line post at 121.33.
            var muk = mConnection;
            #region Entity

            // 29.45 above providing a new pole (1003).
            var e247 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1002",
                 Classification1 = "Washing Posts and Dryers" ,
                 Classification2 = "(NOT CATEGORISED)" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "renewing existing line post with steel clothes line pole" ,
                 UOM = "NO" ,
                 AdjustedRate = 121.33f ,
            };

            muk.Insert(e247);

            #endregion

            // A new steel pole at 91.88.
            var mul = mConnection;
            #region Entity

            // Priced below the renewal row above.
            var e248 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1003",
                Classification1 = "Washing Posts and Dryers" ,
                Classification2 = "(NOT CATEGORISED)" ,
                Classification3 = "(NOT CATEGORISED)" ,
                Description = "provide new steel clothes line pole" ,
                UOM = "NO" ,
                AdjustedRate = 91.88f ,
            };

            mul.Insert(e248);

            #endregion

            // Renewing a heavy-duty drier at 47.11.
            var mum = mConnection;
            #region Entity

            // 47.11 matches 426.
            var e249 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1004",
                 Classification1 = "Washing Posts and Dryers" ,
                 Classification2 = "(NOT CATEGORISED)" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "renewing existing heavy duty wind up rotary clothes drier" ,
                 UOM = "NO" ,
                 AdjustedRate = 47.11f ,
            };

            mum.Insert(e249);

            #endregion

            // A new heavy-duty drier at 62.82, the final row.
            var mun = mConnection;
            #region Entity

            // 15.71 above the renewal row; e250 is the 251st entity.
            var e250 = new EntityLookupRateIXDAZO
            {
                ProjectId = 3,
                ComponentId = "1005",
                 Classification1 = "Washing Posts and Dryers" ,
                 Classification2 = "(NOT CATEGORISED)" ,
                 Classification3 = "(NOT CATEGORISED)" ,
                 Description = "provide new heavy duty wind up rotary clothes drier" ,
                 UOM = "NO" ,
                 AdjustedRate = 62.82f ,
            };

            mun.Insert(e250);

            #endregion

            // TransEnd runs only after all 251 inserts have returned without an exception.
            TransEnd();

        }
        #endregion



    }
}
