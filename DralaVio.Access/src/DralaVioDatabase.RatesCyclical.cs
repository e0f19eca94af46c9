/*
 * Seeds a rate lookup table with a fixed list of priced work items for project 2. Each Insert
 * builds a new EntityLookupRateIXDAZO from literal values and hands it to the shared connection
 * field mConnection; nothing is read, computed or returned. Every row carries a three-level
 * classification, a ComponentId held as text, a Description, a unit string in UOM and a float
 * AdjustedRate, and Classification3 is "(NOT CATEGORISED)" on every row. The 337 inserts sit
 * between TransStart and TransEnd, so TransStart must run first and TransEnd last. Nothing here
 * checks whether rows already exist, so a second call submits every row again.
 */
using DralaVio.Access.Entities;
using SQLite;
using System;

namespace DralaVio.Access
{
    internal partial class DralaVioDatabase : IDisposable
    {
        /// <summary>
        /// Writes the test rate schedule for project 2 into the EntityLookupRateIXDAZO table. Every
        /// row is added between TransStart and TransEnd, so the whole batch is sent as a single
        /// unit rather than as one commit per Insert.
        /// </summary>
        protected void FillLookupTables_TEST_IXDAZO_RateCyclical2()
        {
            // Opens the batch before the first Insert and must stay ahead of every row. No
            // try/finally wraps the inserts, so TransEnd at the bottom runs only after every
            // Insert has returned. An exception thrown by any Insert leaves the method at that
            // row, and the rows after it are never submitted.
            TransStart();

            // Each call builds a fresh entity with an object initializer and passes it to the
            // sqlite-net Insert method. Insert writes one row mapped from the entity's properties
            // and returns a row count, which is discarded here. Properties not named in the
            // initializer keep their C# defaults. Rows are laid out in ascending order of
            // Classification1 and then Classification2, from Access down to Specialist Treatments,
            // so a new row belongs inside its group. The stored AdjustedRate is the float nearest
            // 495.83, within about 0.000015 of it, because floats between 256 and 512 are spaced
            // 2^-15 apart.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1700031",
                Classification1 = "Access",
                Classification2 = "Ariel Platform",
                Classification3 = "(NOT CATEGORISED)",
                Description = "AERIAL PLATFORM: provide 20m platform",
                UOM = "No",
                AdjustedRate = 495.83f
            });
            // The Chimney Scaffold group holds one row per height (10m, 15m, 20m, 25m), and each
            // height has its own ComponentId. No rate is derived from another, so editing one
            // height leaves the others as they are. Worked steps between neighbouring heights:
            // 916.67 to 1250.00 is +333.33, then +291.67 to reach 1541.67, then +250.00 to reach
            // 1791.67.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1700026",
                Classification1 = "Access",
                Classification2 = "Chimney Scaffold",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SCAFFOLDING: provide to chimney ne 10m high",
                UOM = "No",
                AdjustedRate = 916.67f
            });

            // 1250.00f is stored exactly, because a float holds every whole number up to 2^24. The
            // two trailing zeros in the literal change nothing, and 1250f would compile to the
            // same value.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1700027",
                Classification1 = "Access",
                Classification2 = "Chimney Scaffold",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SCAFFOLDING: provide to chimney ne 15m high",
                UOM = "No",
                AdjustedRate = 1250.00f
            });

            // Between 1024 and 2048, floats are spaced 2^-13 (about 0.000122) apart, so 1541.67 is
            // held to within about 0.00006. That is close enough for two decimal places to survive
            // when the value is printed back at this size.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1700028",
                Classification1 = "Access",
                Classification2 = "Chimney Scaffold",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SCAFFOLDING: provide to chimney ne 20m high",
                UOM = "No",
                AdjustedRate = 1541.67f
            });

            // This is the tallest chimney height and, at 1791.67, the largest AdjustedRate in the
            // method. The smallest is 0.34, for domestic paint cans further down. Both extremes
            // sit in the same float property, a spread of more than five thousand times.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1700029",
                Classification1 = "Access",
                Classification2 = "Chimney Scaffold",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SCAFFOLDING: provide to chimney ne 25m high",
                UOM = "No",
                AdjustedRate = 1791.67f
            });

            // Easy Deck is a one-row group. Its Description is lower case, while most rows open
            // with an upper-case heading. Insert stores the text exactly as written, so a
            // case-sensitive search has to match this form.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1700035",
                Classification1 = "Access",
                Classification2 = "Easy Deck",
                Classification3 = "(NOT CATEGORISED)",
                Description = "easy deck type access equipment",
                UOM = "No",
                AdjustedRate = 120.83f
            });

            // The group label Rubbush Chute is used as it stands, and any lookup by
            // Classification2 must match it character for character. Its three heights are priced
            // 366.67, 541.67 and 729.17. Each height is a separate literal rather than a value
            // scaled from a base rate.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1700032",
                Classification1 = "Access",
                Classification2 = "Rubbush Chute",
                Classification3 = "(NOT CATEGORISED)",
                Description = "RUBBISH CHUTE: provide 10m high",
                UOM = "No",
                AdjustedRate = 366.67f
            });

            // The 15m chute is 175.00 above the 10m chute. The figure is a literal, so nothing
            // here recalculates it if the 10m rate changes.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1700033",
                Classification1 = "Access",
                Classification2 = "Rubbush Chute",
                Classification3 = "(NOT CATEGORISED)",
                Description = "RUBBISH CHUTE: provide 15m high",
                UOM = "No",
                AdjustedRate = 541.67f
            });

            // The 20m chute is 187.50 above the 15m row, a larger step than the 175.00 before it.
            // The steps are unequal, so these rates cannot be rebuilt from one per-metre figure.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1700034",
                Classification1 = "Access",
                Classification2 = "Rubbush Chute",
                Classification3 = "(NOT CATEGORISED)",
                Description = "RUBBISH CHUTE: provide 20m high",
                UOM = "No",
                AdjustedRate = 729.17f
            });

            // ComponentId "1700025" is inserted after "1700034", so insertion order follows the
            // classification layout and not the ids. Because ComponentId is a string, sorting
            // compares text. "1700025" sorts before "1700026", but a shorter id such as "98003"
            // sorts after "1700031", since '9' is greater than '1'. The rate of 3.33 is the lowest
            // in the Access group.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1700025",
                Classification1 = "Access",
                Classification2 = "Scaffolding Platforms",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SCAFFOLDING: provide working platform",
                UOM = "No",
                AdjustedRate = 3.33f
            });

            // The Attendance and Inspection rows share the rate 8.89 and the unit "IT", but each
            // has its own ComponentId. The ids differ in length ("398001", "98003", "198001"). As
            // text, "98003" sorts after both others; as a number it would be the smallest. Any
            // code that orders or compares these ids has to choose one of the two readings.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "398001",
                Classification1 = "Attendance and Inspection",
                Classification2 = "Client Inspection",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CLIENT INSPECTION: external joinery",
                UOM = "IT",
                AdjustedRate = 8.89f
            });

            // This row has the same rate and unit as the row above, so only ComponentId and
            // Description tell the two apart.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "98003",
                Classification1 = "Attendance and Inspection",
                Classification2 = "Client Inspection",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CLIENT INSPECTION: fencing",
                UOM = "IT",
                AdjustedRate = 8.89f
            });

            // This is the third Client Inspection row at 8.89. The roofing client inspection
            // further down is 14.06 and sits under Roofing, not in this group, because grouping
            // follows Classification1 and Classification2 and not the Description wording.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "198001",
                Classification1 = "Attendance and Inspection",
                Classification2 = "Client Inspection",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CLIENT INSPECTION: brickwork and structure",
                UOM = "IT",
                AdjustedRate = 8.89f
            });

            // Brickwork and Masonry starts here, with 63 rows. From this row on, the unit is
            // spelled "NO", while the Access rows above use "No". The strings are stored as
            // written, so any case-sensitive comparison on UOM treats them as two different units.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "115001",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Airbricks",
                Classification3 = "(NOT CATEGORISED)",
                Description = "AIRBRICK: renew with pvc",
                UOM = "NO",
                AdjustedRate = 9.26f
            });

            // The airbrick ComponentIds step by two (115001, 115003 and so on up to 115011).
            // Nothing in this method checks ids for gaps, order or repeats, so an id is whatever
            // literal is written here.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "115003",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Airbricks",
                Classification3 = "(NOT CATEGORISED)",
                Description = "AIRBRICK: install new pvc vent",
                UOM = "NO",
                AdjustedRate = 37.06f
            });

            // Renewing a clay or concrete vent (10.05) and installing a new one (37.74, two rows
            // below) follow the same renew-or-install split as the pvc rows above, 9.26 and 37.06.
            // Each of the four is an independent literal.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "115005",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Airbricks",
                Classification3 = "(NOT CATEGORISED)",
                Description = "AIRBRICK: renew clay or concrete vent",
                UOM = "NO",
                AdjustedRate = 10.05f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "115007",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Airbricks",
                Classification3 = "(NOT CATEGORISED)",
                Description = "AIRBRICK: install new clay or concrete vent",
                UOM = "NO",
                AdjustedRate = 37.74f
            });

            // At 7.52, rebedding a loose vent is close to the ventilator renewal that follows
            // (7.29), and well below the install rows.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "115009",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Airbricks",
                Classification3 = "(NOT CATEGORISED)",
                Description = "AIRBRICK: rebed loose vent",
                UOM = "NO",
                AdjustedRate = 7.52f
            });

            // A VENTILATOR row sits in the Airbricks group. Membership is set by Classification2,
            // not by the first word of Description, so the separate Ventilators group further down
            // does not contain this row.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "115011",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Airbricks",
                Classification3 = "(NOT CATEGORISED)",
                Description = "VENTILATOR: renew pvc or aluminium",
                UOM = "NO",
                AdjustedRate = 7.29f
            });

            // Anit-Fungicide Treatment, used as it stands, is a one-row group. The unit changes to
            // "SM" here. Throughout the method, the unit is set row by row, not once per group.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "114001",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Anit-Fungicide Treatment",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL OR CEILING: apply anti-fungicide",
                UOM = "SM",
                AdjustedRate = 1.96f
            });

            // Both Damp Proof Course rows use "LM". The proprietary tray below, at 49.35, is 17.31
            // more than this standard tray at 32.04.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "110001",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Damp Proof Course",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DPC: install new cavity tray dpc",
                UOM = "LM",
                AdjustedRate = 32.04f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "110003",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Damp Proof Course",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DPC: install proprietary cavity tray dpc",
                UOM = "LM",
                AdjustedRate = 49.35f
            });

            // Flue Sundries runs 125001 to 125007 in steps of two, then 125010 and 125011, and all
            // six rows use "IT". The rates are unrelated to one another, from 15.04 for the smoke
            // test to 83.98 for the breast flue.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "125001",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Flue Sundries",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CHIMNEY: ball flue and clear obstruction",
                UOM = "IT",
                AdjustedRate = 23.62f
            });

            // Removing a cowl adds 7.39 to the basic ball-flue item (31.01 against 23.62). The two
            // rows are separate, so the difference is not stored anywhere as its own value.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "125003",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Flue Sundries",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CHIMNEY: ball flue remove cowl",
                UOM = "IT",
                AdjustedRate = 31.01f
            });

            // A blocked flue is priced by location. Clearing it in the roof is 72.65 and in the
            // breast 83.98, a difference of 11.33 carried only by the two literals.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "125005",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Flue Sundries",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CHIMNEY: clear blocked flue in roof",
                UOM = "IT",
                AdjustedRate = 72.65f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "125007",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Flue Sundries",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CHIMNEY: clear block flue in breast",
                UOM = "IT",
                AdjustedRate = 83.98f
            });

            // Id 125010 breaks the odd-number run of the rows above. The ids follow no arithmetic
            // rule that code could use to predict a neighbour.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "125010",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Flue Sundries",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CHIMNEY: sweep flue - registered",
                UOM = "IT",
                AdjustedRate = 40.92f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "125011",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Flue Sundries",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CHIMNEY: smoke test and report",
                UOM = "IT",
                AdjustedRate = 15.04f
            });

            // The Holes group mixes units: this first row is "IT", and the next two are "NO". The
            // unit a rate applies to has to be read from each row, not assumed from its
            // Classification2.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "102503",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Holes",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: clear cavity areas ne 1.0sm",
                UOM = "IT",
                AdjustedRate = 48.53f
            });

            // Making good a hole (4.74) and forming a cavity-inspection hole (2.57) are both
            // priced per "NO".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "102719",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Holes",
                Classification3 = "(NOT CATEGORISED)",
                Description = "HOLE: make good hole any diameter",
                UOM = "NO",
                AdjustedRate = 4.74f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "102721",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Holes",
                Classification3 = "(NOT CATEGORISED)",
                Description = "HOLE: hole for cavity inspection",
                UOM = "NO",
                AdjustedRate = 2.57f
            });

            // Lintols and Arches, used as it stands, also mixes units. The pcc lintel is priced
            // per "LM" at 66.08, while the catnic lintel below is a single "NO" item at 141.39.
            // The two rates therefore do not measure the same quantity.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "102901",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Lintols and Arches",
                Classification3 = "(NOT CATEGORISED)",
                Description = "LINTEL: renew pcc lintel",
                UOM = "LM",
                AdjustedRate = 66.08f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "102905",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Lintols and Arches",
                Classification3 = "(NOT CATEGORISED)",
                Description = "LINTEL: renew with catnic ne 2.5m long",
                UOM = "NO",
                AdjustedRate = 141.39f
            });

            // The two arch rows differ only in brick orientation: on edge is 40.53 and on end is
            // 43.49, both per "LM".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "102907",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Lintols and Arches",
                Classification3 = "(NOT CATEGORISED)",
                Description = "ARCH: renew brick on edge",
                UOM = "LM",
                AdjustedRate = 40.53f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "102911",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Lintols and Arches",
                Classification3 = "(NOT CATEGORISED)",
                Description = "ARCH: renew brick on end",
                UOM = "LM",
                AdjustedRate = 43.49f
            });

            // Meter Cupboards holds two "NO" rows. Renewing a door (22.81) is its own entry, not a
            // fraction of renewing the cupboard (46.23).
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "135001",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Meter Cupboards",
                Classification3 = "(NOT CATEGORISED)",
                Description = "METER CUPBOARD: renew or supply and fix new",
                UOM = "NO",
                AdjustedRate = 46.23f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "135003",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Meter Cupboards",
                Classification3 = "(NOT CATEGORISED)",
                Description = "METER CUPBOARD: renew door",
                UOM = "NO",
                AdjustedRate = 22.81f
            });

            // The eight Piers rows cover 1b and 1-1/2b widths, attached and isolated, in commons
            // and in facings. Their ids step by two from 101701 to 101715. Worked pattern: in
            // commons, the attached 1b pier is 18.93 and the isolated one 66.33; in facings they
            // are 26.38 and 75.26. Each combination is its own literal, so changing one leaves the
            // other seven unchanged.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101701",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Piers",
                Classification3 = "(NOT CATEGORISED)",
                Description = "PIER: rebuild 1b wide attached in commons",
                UOM = "LM",
                AdjustedRate = 18.93f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101703",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Piers",
                Classification3 = "(NOT CATEGORISED)",
                Description = "PIER: rebuild 1b isolated in commons",
                UOM = "LM",
                AdjustedRate = 66.33f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101705",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Piers",
                Classification3 = "(NOT CATEGORISED)",
                Description = "PIER: rebuild 1-1/2b wide attached in commons",
                UOM = "LM",
                AdjustedRate = 32.94f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101707",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Piers",
                Classification3 = "(NOT CATEGORISED)",
                Description = "PIER: rebuild 1-1/2b isolated in commons",
                UOM = "LM",
                AdjustedRate = 89.79f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101709",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Piers",
                Classification3 = "(NOT CATEGORISED)",
                Description = "PIER: rebuild 1b wide attached in facings",
                UOM = "LM",
                AdjustedRate = 26.38f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101711",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Piers",
                Classification3 = "(NOT CATEGORISED)",
                Description = "PIER: rebuild 1b isolated in facings",
                UOM = "LM",
                AdjustedRate = 75.26f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101713",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Piers",
                Classification3 = "(NOT CATEGORISED)",
                Description = "PIER: rebuild 1-1/2b wide attached in facings",
                UOM = "LM",
                AdjustedRate = 43.44f
            });

            // The isolated 1-1/2b pier in facings, at 106.85, is the highest Piers rate. The
            // attached 1b pier in commons, at 18.93, is the lowest.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101715",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Piers",
                Classification3 = "(NOT CATEGORISED)",
                Description = "PIER: rebuild 1-1/2b isolated in facings",
                UOM = "LM",
                AdjustedRate = 106.85f
            });

            // Repointing has one area row ("SM", 18.86) and, next, one joint row ("LM", 2.48). The
            // same work is priced against two different units, and the rows are independent.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "102103",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Repointing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: rake out and repoint brickwork",
                UOM = "SM",
                AdjustedRate = 18.86f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "102105",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Repointing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: rake out and repoint joint of brickwork",
                UOM = "LM",
                AdjustedRate = 2.48f
            });

            // Tell Tale is a one-row group, priced per "NO" at 8.81.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "102301",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Tell Tale",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TELL TALE: bed in glass tell tale",
                UOM = "NO",
                AdjustedRate = 8.81f
            });

            // Ventilators comes after Tell Tale because the groups follow text order of
            // Classification2. Its ids, 115012 and 115014, follow straight on from the Airbricks
            // ids 115001 to 115011, even though the rows are far apart in this list.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "115012",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Ventilators",
                Classification3 = "(NOT CATEGORISED)",
                Description = "VENT: install proprietary vent kit",
                UOM = "NO",
                AdjustedRate = 45.19f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "115014",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Ventilators",
                Classification3 = "(NOT CATEGORISED)",
                Description = "VENT: install tumble vent kit",
                UOM = "NO",
                AdjustedRate = 36.60f
            });

            // Walls - Construct runs from 1/2b walls through cavity walls to block walls, all per
            // "SM". Worked comparison in commons: 1/2b is 47.13, 1b is 82.14 and 1-1/2b is 117.03,
            // so each extra half brick adds about 35. These are still fixed literals, not computed
            // from width.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101301",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Construct",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: build 1/2b wall in commons",
                UOM = "SM",
                AdjustedRate = 47.13f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101303",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Construct",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: build 1b wall in commons",
                UOM = "SM",
                AdjustedRate = 82.14f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101305",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Construct",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: build 1-1/2b wall in commons",
                UOM = "SM",
                AdjustedRate = 117.03f
            });

            // The cavity wall in commons (88.86) costs more than the 1b wall (82.14) but less than
            // the 1-1/2b wall (117.03). Thickness alone does not order the rates.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101307",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Construct",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: build cavity wall in commons",
                UOM = "SM",
                AdjustedRate = 88.86f
            });

            // The facings rows repeat the commons rows at higher rates: 1/2b is 65.45 against
            // 47.13, and 1b is 117.30 against 82.14.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101309",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Construct",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: build 1/2b wall in facings",
                UOM = "SM",
                AdjustedRate = 65.45f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101311",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Construct",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: build 1b wall in facings",
                UOM = "SM",
                AdjustedRate = 117.30f
            });

            // In facings, the cavity wall (119.57) is only 2.27 above the 1b wall (117.30).
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101313",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Construct",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: build cavity wall in facings",
                UOM = "SM",
                AdjustedRate = 119.57f
            });

            // The block thickness is written only inside the Description text. Neither this row
            // nor the 225mm row below has a field that holds it.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101317",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Construct",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: build ne 100mm block wall",
                UOM = "SM",
                AdjustedRate = 28.13f
            });

            // A 225mm block wall is 48.85, against 28.13 for the thinner block wall above.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101319",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Construct",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: build 225mm block wall",
                UOM = "SM",
                AdjustedRate = 48.85f
            });

            // Rebuilding a 1/2b wall in commons, at 56.02, is 8.89 above building the same wall
            // new (47.13). The row's group comes from its Classification2 value, whatever verb the
            // Description uses.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101501",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Construct",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: rebuild 1/2b wall in commons",
                UOM = "SM",
                AdjustedRate = 56.02f
            });

            // Walls - Demolition gives each wall type a removal rate per "SM": external 1/2b is
            // 13.09, 1b is 21.71 and 1-1/2b is 35.36. The cavity wall at 20.60 is below the 1b
            // wall, so these rates follow no order by thickness that code could rely on.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101101",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Demolition",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: demolish external 1/2b wall",
                UOM = "SM",
                AdjustedRate = 13.09f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101103",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Demolition",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: demolish external 1b wall",
                UOM = "SM",
                AdjustedRate = 21.71f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101105",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Demolition",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: demolish external 1-1/2b wall",
                UOM = "SM",
                AdjustedRate = 35.36f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101107",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Demolition",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: demolish external cavity wall",
                UOM = "SM",
                AdjustedRate = 20.60f
            });

            // Blockwork demolition is 8.98 for the thinner block and 15.78 for 225mm, both below
            // any brick demolition row.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101109",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Demolition",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: demolish external blockwork ne 100mm",
                UOM = "SM",
                AdjustedRate = 8.98f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101111",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Demolition",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: demolish external blockwork ne 225mm",
                UOM = "SM",
                AdjustedRate = 15.78f
            });

            // The plastered variants cost more than their external counterparts: 22.52 against
            // 13.09 for 1/2b, and 35.94 against 21.71 for 1b.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101121",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Demolition",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: demolish plastered 1/2b wall",
                UOM = "SM",
                AdjustedRate = 22.52f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101123",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Demolition",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: demolish plastered 1b wall",
                UOM = "SM",
                AdjustedRate = 35.94f
            });

            // Walls - Rebuilding continues the 1015xx ids after the Construct group's 101501, so
            // ids in one numeric run can belong to different Classification2 groups.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101503",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Rebuilding",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: rebuild 1b wall in commons",
                UOM = "SM",
                AdjustedRate = 98.43f
            });

            // Rebuilding in facings is 75.83 for 1/2b and 132.10 for 1b, against 56.02 and 98.43
            // in commons.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101505",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Rebuilding",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: rebuild 1/2b wall in facings",
                UOM = "SM",
                AdjustedRate = 75.83f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101507",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Rebuilding",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: rebuild 1b wall in facings",
                UOM = "SM",
                AdjustedRate = 132.10f
            });

            // The block rebuild rows, 32.57 and 53.29, each sit exactly 4.44 above the matching
            // build rows, 28.13 and 48.85. The equal gap exists only in the literals; nothing
            // derives it.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101511",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Rebuilding",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: rebuild ne 100mm block wall",
                UOM = "SM",
                AdjustedRate = 32.57f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101513",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Rebuilding",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: rebuild 225mm block wall",
                UOM = "SM",
                AdjustedRate = 53.29f
            });

            // The FIREWALL row and the CHIMNEY BREAST row below carry the same rate, 119.17, under
            // different ComponentIds. Identical rates are allowed, and nothing here merges rows by
            // rate or by Description.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101515",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Rebuilding",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FIREWALL: rebuild 1b wall in commons",
                UOM = "SM",
                AdjustedRate = 119.17f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "101517",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Rebuilding",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CHIMNEY BREAST: rebuild in roof space",
                UOM = "SM",
                AdjustedRate = 119.17f
            });

            // Walls - Wall Ties holds one row. Its ComponentId "1400003" has seven characters like
            // the Access ids, and its Description is lower case; both are stored exactly as
            // written.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1400003",
                Classification1 = "Brickwork and Masonry",
                Classification2 = "Walls - Wall Ties",
                Classification3 = "(NOT CATEGORISED)",
                Description = "helifix bar wall ties",
                UOM = "NO",
                AdjustedRate = 49.93f
            });

            // Cleaning and Clearance starts here, with 53 rows. Carpet Cleaning is priced per
            // "IT": the room item (39.84) and the hall-and-stairs item (39.47) differ by 0.37,
            // while the hall alone is 24.18.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460507",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Carpet Cleaning",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CARPET: clean to room upto 20sm ceiling area",
                UOM = "IT",
                AdjustedRate = 39.84f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460509",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Carpet Cleaning",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CARPET: clean to hall stairs",
                UOM = "IT",
                AdjustedRate = 39.47f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460511",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Carpet Cleaning",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CARPET: clean to hall",
                UOM = "IT",
                AdjustedRate = 24.18f
            });

            // Disinfestation is a one-row group at 70.54 per "IT".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "461001",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Disinfestation",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DWELLING: disinfestation works",
                UOM = "IT",
                AdjustedRate = 70.54f
            });

            // Disposal of Previous Tenants Rubbish mixes "NO" for the skip rows with "IT" for
            // moving contents. Worked comparison: the mini skip is 81.72, the full skip 122.60,
            // and the labour-plus-skip garden row 229.24, each its own entry.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460033",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Disposal of Previous Tenants Rubbish",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DWELLING: provide mini skip for rubbish",
                UOM = "NO",
                AdjustedRate = 81.72f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460035",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Disposal of Previous Tenants Rubbish",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DWELLING OR GARDEN: provide skip for rubbish",
                UOM = "NO",
                AdjustedRate = 122.60f
            });

            // Moving contents to store is 53.32, and moving and disposing of them is 91.73, which
            // is 38.41 more.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460037",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Disposal of Previous Tenants Rubbish",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DWELLING: move contents to store",
                UOM = "IT",
                AdjustedRate = 53.32f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460039",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Disposal of Previous Tenants Rubbish",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DWELLING: move dispose contents to store",
                UOM = "IT",
                AdjustedRate = 91.73f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460041",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Disposal of Previous Tenants Rubbish",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GARDEN: labour and skip for rubbish",
                UOM = "NO",
                AdjustedRate = 229.24f
            });

            // Environmental Communal Waste Clearance (ids from 460301) and Environmental Domestic
            // Waste Clearance (ids from 460201, further down) list the same nine items in the same
            // order at different rates. Worked pair: fridges and freezers are 44.53 here and 23.69
            // in the domestic group. The item wording alone therefore does not identify a row, and
            // Classification2 has to be matched as well.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460301",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Communal Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COMMUNAL WASTE CLEARANCE: fridges, freezers",
                UOM = "NO",
                AdjustedRate = 44.53f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460303",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Communal Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COMMUNAL WASTE CLEARANCE: calor gas bottles",
                UOM = "NO",
                AdjustedRate = 16.32f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460305",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Communal Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COMMUNAL WASTE: tv's and computer monitors",
                UOM = "NO",
                AdjustedRate = 11.78f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460307",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Communal Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COMMUNAL WASTE: computer desk top units",
                UOM = "NO",
                AdjustedRate = 9.89f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460309",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Communal Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COMMUNAL WASTE CLEARANCE: car tyres",
                UOM = "NO",
                AdjustedRate = 8.87f
            });

            // In this group, batteries (10.43) cost more than tyres (8.87). In the domestic group
            // the same two items are 4.06 and 3.05.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460311",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Communal Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COMMUNAL WASTE: car or van batteries",
                UOM = "NO",
                AdjustedRate = 10.43f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460313",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Communal Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COMMUNAL WASTE CLEARANCE: cookers",
                UOM = "NO",
                AdjustedRate = 18.82f
            });

            // At 2.20 per "NO", this row and the paint cans row below are the cheapest communal
            // items. Floats between 2 and 4 are spaced 2^-22 apart, so 2.20 is held to within
            // about 0.00000012.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460315",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Communal Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COMMUNAL WASTE CLEARANCE: fluorescent tubes",
                UOM = "NO",
                AdjustedRate = 2.20f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460317",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Communal Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COMMUNAL WASTE CLEARANCE: paint cans",
                UOM = "NO",
                AdjustedRate = 2.54f
            });

            // The domestic rates run well below the communal ones. Fridges and freezers are 23.69
            // against 44.53, cookers 8.12 against 18.82, and car tyres 3.05 against 8.87.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460201",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Domestic Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOMESTIC WASTE CLEARANCE: fridges, freezers",
                UOM = "NO",
                AdjustedRate = 23.69f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460203",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Domestic Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOMESTIC WASTE CLEARANCE: calor gas bottles",
                UOM = "NO",
                AdjustedRate = 6.77f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460205",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Domestic Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOMESTIC WASTE: tv's and computer monitors",
                UOM = "NO",
                AdjustedRate = 4.74f
            });

            // In the domestic group, desktop units (6.09) cost more than monitors (4.74). That is
            // the reverse of the communal group, where they are 9.89 and 11.78.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460207",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Domestic Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOMESTIC WASTE: computer desk top units",
                UOM = "NO",
                AdjustedRate = 6.09f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460209",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Domestic Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOMESTIC WASTE CLEARANCE: car tyres",
                UOM = "NO",
                AdjustedRate = 3.05f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460211",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Domestic Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOMESTIC WASTE: car or van batteries",
                UOM = "NO",
                AdjustedRate = 4.06f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460213",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Domestic Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOMESTIC WASTE CLEARANCE: cookers",
                UOM = "NO",
                AdjustedRate = 8.12f
            });

            // 0.68 is below 1, where floats are spaced 2^-24 apart, so it is held to within about
            // 0.00000003.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460215",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Domestic Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOMESTIC WASTE CLEARANCE: fluorescent tubes",
                UOM = "NO",
                AdjustedRate = 0.68f
            });

            // At 0.34, this is the smallest AdjustedRate in the method. Every rate is a positive
            // literal, and no row has a zero or negative rate.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460217",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Environmental Domestic Waste Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOMESTIC WASTE CLEARANCE: paint cans",
                UOM = "NO",
                AdjustedRate = 0.34f
            });

            // External Clearance mixes whole-item rows ("IT") with grass cutting priced per "SM".
            // Worked pair: the two grass rows below are 1.18 and 1.48, and the 100mm boundary
            // between them exists only in the Description text.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460025",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GARDEN: clear debris",
                UOM = "IT",
                AdjustedRate = 25.35f
            });

            // Exceptional garden debris, at 76.03, is 50.68 above the plain clearance row (25.35).
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460026",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GARDEN: clear exceptional debris",
                UOM = "IT",
                AdjustedRate = 76.03f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460027",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GARDEN: cut grass ne 100mm high",
                UOM = "SM",
                AdjustedRate = 1.18f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460028",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GARDEN: cut grass over 100mm high",
                UOM = "SM",
                AdjustedRate = 1.48f
            });

            // Clearing debris from a garage (34.34) and from a shed (23.81, next row) are separate
            // per-"IT" items.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460029",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GARAGE: clear debris",
                UOM = "IT",
                AdjustedRate = 34.34f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460031",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SHED: clear debris",
                UOM = "IT",
                AdjustedRate = 23.81f
            });

            // External Communal Clearance holds two "NO" rows: the labour-and-skip row at 234.13
            // and the mini-skip version at 137.99.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460101",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Communal Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GARDEN OR COMMUNAL AREA: labour skip rubbish",
                UOM = "NO",
                AdjustedRate = 234.13f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460103",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Communal Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GARDEN OR COMMUNAL AREA: labour mini-skip rubbish",
                UOM = "NO",
                AdjustedRate = 137.99f
            });

            // This Classification2 value ends with a space, "Improvements ", and the space is
            // stored as part of the text. A lookup with the trimmed name would not match these
            // rows under an exact comparison. The value therefore has to stay identical, space
            // included, on every row of the group.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460401",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Garden Clearance Works and Improvements ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TURF: renew",
                UOM = "SM",
                AdjustedRate = 4.94f
            });

            // Turf over a bonfire site is 9.82, which is 4.88 more than plain turf renewal at
            // 4.94.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460403",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Garden Clearance Works and Improvements ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TURF: clear bonfire lay new turf",
                UOM = "SM",
                AdjustedRate = 9.82f
            });

            // The garden group uses several units: turf per "SM", shrubs per "NO", hedges and
            // fence lines per "LM", and trees per "IT".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460451",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Garden Clearance Works and Improvements ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SHRUB: prune",
                UOM = "NO",
                AdjustedRate = 3.37f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460453",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Garden Clearance Works and Improvements ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SHRUB: dig out overgrown",
                UOM = "NO",
                AdjustedRate = 11.03f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460461",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Garden Clearance Works and Improvements ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "HEDGES: cut overgrown",
                UOM = "LM",
                AdjustedRate = 6.50f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460471",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Garden Clearance Works and Improvements ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TREE: prune",
                UOM = "IT",
                AdjustedRate = 14.96f
            });

            // At 160.06, cutting down a tree is the largest rate in this group, against 26.67 for
            // digging out a seedling.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460473",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Garden Clearance Works and Improvements ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TREE: cut down girth upto 450mm",
                UOM = "IT",
                AdjustedRate = 160.06f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460475",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Garden Clearance Works and Improvements ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TREE: dig out seedling upto 150 mm girth",
                UOM = "IT",
                AdjustedRate = 26.67f
            });

            // Strimming a fence line is 2.37 per "LM", the lowest linear rate in the garden group.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460481",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Garden Clearance Works and Improvements ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCE LINE: strim to clear",
                UOM = "LM",
                AdjustedRate = 2.37f
            });

            // Both the ComponentId "1400006" and the lower-case Description, which ends with a
            // space, differ in form from the rows around them. The trailing space is saved as part
            // of Description.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1400006",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "External Garden Clearance Works and Improvements ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "remove wasp and insect nests ",
                UOM = "NO",
                AdjustedRate = 54.76f
            });

            // Internal Cleaning and Clearance rows are listed with ids 460012, 460003, 460004,
            // 460009, 460010 and 460006, so insertion order here is not id order. Code that needs
            // rows sorted by id has to sort them itself.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460012",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Internal Cleaning and Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DWELLING: clean to lettable standard",
                UOM = "IT",
                AdjustedRate = 52.56f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460003",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Internal Cleaning and Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DWELLING: clear out complete",
                UOM = "IT",
                AdjustedRate = 44.15f
            });

            // Roof space clearance is 47.05, whole-dwelling clearance (row above) 44.15, and
            // basement clearance further down 42.61. Each is a separate per-"IT" row.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460004",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Internal Cleaning and Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "ROOFSPACE: clear out complete",
                UOM = "IT",
                AdjustedRate = 47.05f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460009",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Internal Cleaning and Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DWELLING: clear exceptionally dirty",
                UOM = "IT",
                AdjustedRate = 137.79f
            });

            // At 299.90, environmentally dirty is the largest rate in this group, a little over
            // twice the 137.79 for exceptionally dirty.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460010",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Internal Cleaning and Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DWELLING: clear environmentally dirty",
                UOM = "IT",
                AdjustedRate = 299.90f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "460006",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Internal Cleaning and Clearance",
                Classification3 = "(NOT CATEGORISED)",
                Description = "BASEMENT: clear out complete",
                UOM = "IT",
                AdjustedRate = 42.61f
            });

            // Waste Chutes - Repairs closes the Cleaning block. Its second row is priced per
            // floor, a condition carried only by the "(per floor)" text in its Description, while
            // its unit is "IT".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "463001",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Waste Chutes - Repairs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WASTE CHUTE: inspect take down repair",
                UOM = "NO",
                AdjustedRate = 17.85f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "463003",
                Classification1 = "Cleaning and Clearance",
                Classification2 = "Waste Chutes - Repairs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WASTE CHUTE: clear out blockage (per floor)",
                UOM = "IT",
                AdjustedRate = 13.33f
            });

            // Disabled Adaptions and Minor Works starts with its Doors group. The angle trim row
            // at the end of this group belongs here through Classification2, although its
            // Description begins with ANGLE TRIM.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "980001",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Doors",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOOR: supply and fix kicking plate 300mm",
                UOM = "NO",
                AdjustedRate = 37.97f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "980003",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Doors",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOOR: replace knobset with lever handles",
                UOM = "IT",
                AdjustedRate = 8.32f
            });

            // Changing a door to two-way operation (37.22) is 9.58 more than reversing its opening
            // (27.64).
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "980005",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Doors",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOOR: change to two way operation",
                UOM = "IT",
                AdjustedRate = 37.22f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "980007",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Doors",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DOOR: change inward to out opening",
                UOM = "IT",
                AdjustedRate = 27.64f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "980009",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Doors",
                Classification3 = "(NOT CATEGORISED)",
                Description = "ANGLE TRIM: fix saa angle trim",
                UOM = "NO",
                AdjustedRate = 14.46f
            });

            // The Electrical Works group under this Classification1 is separate from the
            // Electrical Classification1 further down. The same word appears at two levels, so
            // matching code must state which field it checks.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "921001",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Electrical Works",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CONSUMER UNIT: reposition",
                UOM = "IT",
                AdjustedRate = 38.63f
            });

            // Raising a socket is 33.38, and lowering a switch two rows below is 30.11. Both are
            // per "IT", while the wide-rocker switch between them is per "NO".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "922001",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Electrical Works",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SOCKET: raise height-mini trunk or kit",
                UOM = "IT",
                AdjustedRate = 33.38f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "923001",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Electrical Works",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SWITCH: replace with wide rocker",
                UOM = "NO",
                AdjustedRate = 6.46f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "923003",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Electrical Works",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SWITCH: lower any switch",
                UOM = "IT",
                AdjustedRate = 30.11f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "924001",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Electrical Works",
                Classification3 = "(NOT CATEGORISED)",
                Description = "THERMOSTAT: lower position",
                UOM = "IT",
                AdjustedRate = 16.70f
            });

            // Stairlifts: the quote visit is 17.76 per "IT", and the spur-and-way row (85.99) is
            // 17.74 more than the plain spur (68.25).
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "910001",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Stairlifts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "STAIRLIFT: obtain quote and attend",
                UOM = "IT",
                AdjustedRate = 17.76f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "910003",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Stairlifts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "STAIRLIFT: install fused spur",
                UOM = "NO",
                AdjustedRate = 68.25f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "910005",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Stairlifts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "STAIRLIFT: install fused spur and way",
                UOM = "NO",
                AdjustedRate = 85.99f
            });

            // The Windows rows are all per "NO", from 4.93 to relocate a fitting up to 174.12 for
            // the teleflex gear.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "975001",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Windows",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WINDOW: relocate any window fitting",
                UOM = "NO",
                AdjustedRate = 4.93f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "975003",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Windows",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WINDOW: replace with extended arm stay",
                UOM = "NO",
                AdjustedRate = 16.93f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "975005",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Windows",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WINDOW: supply and fix teleflex gear",
                UOM = "NO",
                AdjustedRate = 174.12f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "975007",
                Classification1 = "Disabled Adaptions and Minor Works",
                Classification2 = "Windows",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WINDOW: supply and fix chain drive handle",
                UOM = "NO",
                AdjustedRate = 60.39f
            });

            // Drainage starts here, with 33 rows. This is one of only two rows priced per "HR";
            // the other is the jetting row below, and both use 46.19.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "39015",
                Classification1 = "Drainage",
                Classification2 = "CCTV Drains",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DRAIN: cctv survey",
                UOM = "HR",
                AdjustedRate = 46.19f
            });

            // Clearing Blockages mixes "NO", "HR" and "IT" rows, so rates within one group cannot
            // be added or compared without their units.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "39003",
                Classification1 = "Drainage",
                Classification2 = "Clearing Blockages",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GULLY: clean flush out clear blockage",
                UOM = "NO",
                AdjustedRate = 8.00f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "39004",
                Classification1 = "Drainage",
                Classification2 = "Clearing Blockages",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DRAIN: jet blockage",
                UOM = "HR",
                AdjustedRate = 46.19f
            });

            // Rodding a blockage is 17.77 per "IT". The manhole row below, at 8.89, repeats the
            // figure of the client inspection rows but is unrelated to them.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "39006",
                Classification1 = "Drainage",
                Classification2 = "Clearing Blockages",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DRAIN: rod blockage",
                UOM = "IT",
                AdjustedRate = 17.77f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "39009",
                Classification1 = "Drainage",
                Classification2 = "Clearing Blockages",
                Classification3 = "(NOT CATEGORISED)",
                Description = "MANHOLE: clear blockage ne 3.0m deep",
                UOM = "IT",
                AdjustedRate = 8.89f
            });

            // Drain Testing is a single row at 21.95 per "IT".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "39018",
                Classification1 = "Drainage",
                Classification2 = "Drain Testing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TEST: smoke or pressure test",
                UOM = "IT",
                AdjustedRate = 21.95f
            });

            // Existing Repairs forms a two-by-two grid of pipe size (100mm, 150mm) and depth band.
            // Worked pair: for 100mm pipe, the deeper band costs 299.67 against 184.15, a rise of
            // 115.52; for 150mm it is 322.83 against 211.75, a rise of 111.08.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "33501",
                Classification1 = "Drainage",
                Classification2 = "Existing Repairs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DRAIN: repair 100mm pipe ne 1m deep",
                UOM = "NO",
                AdjustedRate = 184.15f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "33503",
                Classification1 = "Drainage",
                Classification2 = "Existing Repairs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DRAIN: repair 100mm pipe 1-2m deep",
                UOM = "NO",
                AdjustedRate = 299.67f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "33505",
                Classification1 = "Drainage",
                Classification2 = "Existing Repairs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DRAIN: repair 150mm pipe ne 1m deep",
                UOM = "NO",
                AdjustedRate = 211.75f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "33507",
                Classification1 = "Drainage",
                Classification2 = "Existing Repairs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DRAIN: repair 150mm pipe 1-2m deep",
                UOM = "NO",
                AdjustedRate = 322.83f
            });

            // Extra Over for Breaking Out and Reinstatement lists four paving types per "LM", from
            // 7.26 for flag paving to 38.27 for concrete.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "47001",
                Classification1 = "Drainage",
                Classification2 = "Extra Over for Breaking Out and Reinstatement",
                Classification3 = "(NOT CATEGORISED)",
                Description = "MAIN AND DRAIN: reinstate concrete paving",
                UOM = "LM",
                AdjustedRate = 38.27f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "47003",
                Classification1 = "Drainage",
                Classification2 = "Extra Over for Breaking Out and Reinstatement",
                Classification3 = "(NOT CATEGORISED)",
                Description = "MAIN AND DRAIN: reinstate macadam paving",
                UOM = "LM",
                AdjustedRate = 22.41f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "47005",
                Classification1 = "Drainage",
                Classification2 = "Extra Over for Breaking Out and Reinstatement",
                Classification3 = "(NOT CATEGORISED)",
                Description = "MAIN AND DRAIN: reinstate flag paving",
                UOM = "LM",
                AdjustedRate = 7.26f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "47007",
                Classification1 = "Drainage",
                Classification2 = "Extra Over for Breaking Out and Reinstatement",
                Classification3 = "(NOT CATEGORISED)",
                Description = "MAIN AND DRAIN: reinstate brick paving",
                UOM = "LM",
                AdjustedRate = 31.55f
            });

            // The Gullies ids step by two from 35001 to 35009 and then jump to 35013. The gap is
            // simply an id that is not present.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "35001",
                Classification1 = "Drainage",
                Classification2 = "Gullies",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GULLY: install clay back inlet gully",
                UOM = "NO",
                AdjustedRate = 98.97f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "35003",
                Classification1 = "Drainage",
                Classification2 = "Gullies",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GULLY: install pvcu back inlet gully",
                UOM = "NO",
                AdjustedRate = 60.05f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "35005",
                Classification1 = "Drainage",
                Classification2 = "Gullies",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GULLY: remove and seal off and make good",
                UOM = "NO",
                AdjustedRate = 10.74f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "35007",
                Classification1 = "Drainage",
                Classification2 = "Gullies",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GULLY: renew any type surround and kerb",
                UOM = "NO",
                AdjustedRate = 14.44f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "35009",
                Classification1 = "Drainage",
                Classification2 = "Gullies",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GULLY: renew grating",
                UOM = "NO",
                AdjustedRate = 10.56f
            });

            // Renewing an inspection plate (22.83) costs more than twice as much as renewing a
            // grating (10.56, row above).
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "35013",
                Classification1 = "Drainage",
                Classification2 = "Gullies",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GULLY: renew inspection plate",
                UOM = "NO",
                AdjustedRate = 22.83f
            });

            // Inspection Chambers - Polypropylene holds new and renew variants for shallow and
            // universal chambers, and each renew row is priced above its new row: 96.48 against
            // 80.49, and 159.64 against 146.71.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "37005",
                Classification1 = "Drainage",
                Classification2 = "Inspection Chambers - Polypropylene",
                Classification3 = "(NOT CATEGORISED)",
                Description = "INSPECTION CHAMBER: new shallow polypropylene",
                UOM = "IT",
                AdjustedRate = 80.49f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "37007",
                Classification1 = "Drainage",
                Classification2 = "Inspection Chambers - Polypropylene",
                Classification3 = "(NOT CATEGORISED)",
                Description = "INSPECTION CHAMBER: renew shallow polypropylene",
                UOM = "IT",
                AdjustedRate = 96.48f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "37009",
                Classification1 = "Drainage",
                Classification2 = "Inspection Chambers - Polypropylene",
                Classification3 = "(NOT CATEGORISED)",
                Description = "INSPECTION CHAMBER: new universal polypropylene",
                UOM = "IT",
                AdjustedRate = 146.71f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "37011",
                Classification1 = "Drainage",
                Classification2 = "Inspection Chambers - Polypropylene",
                Classification3 = "(NOT CATEGORISED)",
                Description = "INSPECTION CHAMBER: renew universal polypropy",
                UOM = "IT",
                AdjustedRate = 159.64f
            });

            // Land Drainage has a single row at 178.41 per "LM".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "41001",
                Classification1 = "Drainage",
                Classification2 = "Land Drainage",
                Classification3 = "(NOT CATEGORISED)",
                Description = "LAND DRAIN: 75mm ne 2.0m deep",
                UOM = "LM",
                AdjustedRate = 178.41f
            });

            // Manholes holds the two largest Drainage rates, 659.57 to construct and 684.38 to
            // renew. Floats between 512 and 1024 are spaced 2^-14 apart, so both keep their cents.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "37001",
                Classification1 = "Drainage",
                Classification2 = "Manholes",
                Classification3 = "(NOT CATEGORISED)",
                Description = "MANHOLE: construct new brick ne 1.35m deep",
                UOM = "IT",
                AdjustedRate = 659.57f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "37003",
                Classification1 = "Drainage",
                Classification2 = "Manholes",
                Classification3 = "(NOT CATEGORISED)",
                Description = "MANHOLE: renew brick ne 1.35m deep",
                UOM = "IT",
                AdjustedRate = 684.38f
            });

            // New Clay Pipes and New Plastic Pipes below are parallel pairs across two depth
            // bands. Worked comparison: in the ne 1m band, clay is 81.89 and pvcu 79.84; in the
            // 1-2m band, clay is 138.68 and pvcu 134.64.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "33101",
                Classification1 = "Drainage",
                Classification2 = "New Clay Pipes",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DRAIN: install 100mm clay ne 1m deep",
                UOM = "LM",
                AdjustedRate = 81.89f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "33103",
                Classification1 = "Drainage",
                Classification2 = "New Clay Pipes",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DRAIN: install 100mm clay 1-2m deep",
                UOM = "LM",
                AdjustedRate = 138.68f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "33301",
                Classification1 = "Drainage",
                Classification2 = "New Plastic Pipes",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DRAIN: install 110mm pvcu ne 1m deep",
                UOM = "LM",
                AdjustedRate = 79.84f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "33303",
                Classification1 = "Drainage",
                Classification2 = "New Plastic Pipes",
                Classification3 = "(NOT CATEGORISED)",
                Description = "DRAIN: install 110mm pvcu 1-2m deep",
                UOM = "LM",
                AdjustedRate = 134.64f
            });

            // The Soakaway rows are the only ones priced per "CM". Both carry 138.51, whether the
            // soakaway is new or being cleared.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "41005",
                Classification1 = "Drainage",
                Classification2 = "Soakaway",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SOAKAWAY: excavate new",
                UOM = "CM",
                AdjustedRate = 138.51f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "41007",
                Classification1 = "Drainage",
                Classification2 = "Soakaway",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SOAKAWAY: clear existing",
                UOM = "CM",
                AdjustedRate = 138.51f
            });

            // Electrical starts here. Batteryholder is a one-row group whose Description names
            // lamp or batten holders, and the label is kept exactly as written.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "856107",
                Classification1 = "Electrical",
                Classification2 = "Batteryholder",
                Classification3 = "(NOT CATEGORISED)",
                Description = "LAMP OR BATTENHOLDER: remove and refix",
                UOM = "NO",
                AdjustedRate = 7.02f
            });

            // Earthing is the largest Electrical group, with nine rows. Most are per "IT", with
            // "NO" for the electrode rows and "LM" for the 16mm cable. Rates range from 4.33 to
            // reconnect a bond up to 140.62 for a complete earthbond.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "892001",
                Classification1 = "Electrical",
                Classification2 = "Earthing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "EARTH: cross bond plumbing",
                UOM = "IT",
                AdjustedRate = 13.89f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "892019",
                Classification1 = "Electrical",
                Classification2 = "Earthing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "EARTH: renew main equipotential bonding",
                UOM = "IT",
                AdjustedRate = 17.46f
            });

            // Installing an electrode with cable (76.42) and refixing an electrode (11.53, next
            // row) are both per "NO".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "892023",
                Classification1 = "Electrical",
                Classification2 = "Earthing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "EARTH: install electrode and cable",
                UOM = "NO",
                AdjustedRate = 76.42f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "892025",
                Classification1 = "Electrical",
                Classification2 = "Earthing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "EARTH: refix electrode",
                UOM = "NO",
                AdjustedRate = 11.53f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "892027",
                Classification1 = "Electrical",
                Classification2 = "Earthing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "EARTH: install earthbond complete",
                UOM = "IT",
                AdjustedRate = 140.62f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "892050",
                Classification1 = "Electrical",
                Classification2 = "Earthing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "EARTH: cross bond bathroom",
                UOM = "IT",
                AdjustedRate = 33.63f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "892107",
                Classification1 = "Electrical",
                Classification2 = "Earthing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "EARTH: supplementary equipotential bonding any item",
                UOM = "IT",
                AdjustedRate = 9.62f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "892109",
                Classification1 = "Electrical",
                Classification2 = "Earthing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "EARTH: install 16mm cable",
                UOM = "LM",
                AdjustedRate = 6.59f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "892111",
                Classification1 = "Electrical",
                Classification2 = "Earthing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "EARTH: reconnect earth bond",
                UOM = "IT",
                AdjustedRate = 4.33f
            });

            // Electrical inspections and testing: the three-monthly and monthly emergency lighting
            // tests below share 17.29, so frequency changes only the Description, not the rate.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "885001",
                Classification1 = "Electrical",
                Classification2 = "Electrical inspections and testing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "INSPECT: landlords lights ne 4 floors",
                UOM = "IT",
                AdjustedRate = 16.43f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "885003",
                Classification1 = "Electrical",
                Classification2 = "Electrical inspections and testing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TESTING: three monthly test emergency lighting",
                UOM = "IT",
                AdjustedRate = 17.29f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "885005",
                Classification1 = "Electrical",
                Classification2 = "Electrical inspections and testing",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TESTING: monthly test emergency lighting",
                UOM = "IT",
                AdjustedRate = 17.29f
            });

            // General Lighting and Power (Small Scale) holds one conduit row at 4.79 per "LM". The
            // brackets are part of the Classification2 text.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "851003",
                Classification1 = "Electrical",
                Classification2 = "General Lighting and Power (Small Scale)",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CONDUIT: install ne 25mm steel make good",
                UOM = "LM",
                AdjustedRate = 4.79f
            });

            // Heat recovery, with a lower-case second word, is a one-row group, and exact string
            // matching has to use this capitalisation.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "841207",
                Classification1 = "Electrical",
                Classification2 = "Heat recovery",
                Classification3 = "(NOT CATEGORISED)",
                Description = "HEAT RECOVERY UNIT: overhaul",
                UOM = "IT",
                AdjustedRate = 30.17f
            });

            // Overnight Temporary Connections prices power, light, and both together. Worked
            // check: 16.51 + 12.59 = 29.10, while the combined row below is 25.26. The combined
            // rate is its own literal, not the sum of the other two.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "891001",
                Classification1 = "Electrical",
                Classification2 = "Overnight Temporary Connections",
                Classification3 = "(NOT CATEGORISED)",
                Description = "POWER: temporary connection",
                UOM = "NO",
                AdjustedRate = 16.51f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "891003",
                Classification1 = "Electrical",
                Classification2 = "Overnight Temporary Connections",
                Classification3 = "(NOT CATEGORISED)",
                Description = "LIGHT: temporary connection",
                UOM = "NO",
                AdjustedRate = 12.59f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "891005",
                Classification1 = "Electrical",
                Classification2 = "Overnight Temporary Connections",
                Classification3 = "(NOT CATEGORISED)",
                Description = "POWER AND LIGHT: temporary connection",
                UOM = "NO",
                AdjustedRate = 25.26f
            });

            // Fencing and Gates begins here and is the largest Classification1 block in the
            // method, with 92 rows from Balustrade to Timber Gates. The Balustrade rows are per
            // "LM", from 5.34 to take down up to 132.37 for a 1.2m balustrade.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "27101",
                Classification1 = "Fencing and Gates",
                Classification2 = "Balustrade",
                Classification3 = "(NOT CATEGORISED)",
                Description = "BALUSTRADE: take down and remove",
                UOM = "LM",
                AdjustedRate = 5.34f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "27103",
                Classification1 = "Fencing and Gates",
                Classification2 = "Balustrade",
                Classification3 = "(NOT CATEGORISED)",
                Description = "BALUSTRADE: supply and fix 1.2m high",
                UOM = "LM",
                AdjustedRate = 132.37f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "27105",
                Classification1 = "Fencing and Gates",
                Classification2 = "Balustrade",
                Classification3 = "(NOT CATEGORISED)",
                Description = "BALUSTRADE: supply and fix kee klamp",
                UOM = "LM",
                AdjustedRate = 47.82f
            });

            // Refixing a loose balustrade (12.09) is priced above refixing a loose handrail
            // (9.00), which appears under Handrails further down.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "27501",
                Classification1 = "Fencing and Gates",
                Classification2 = "Balustrade",
                Classification3 = "(NOT CATEGORISED)",
                Description = "BALUSTRADE: refix any loose type",
                UOM = "LM",
                AdjustedRate = 12.09f
            });

            // Chainlink pairs erect-with-posts rows and renew-on-existing-posts rows at 1.2m and
            // 1.8m. Worked comparison: at 1.2m, erecting is 28.28 and renewing 8.81; at 1.8m they
            // are 32.08 and 10.23. Resecuring loose chainlink, at 0.99, is one of only three rates
            // below 1.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17401",
                Classification1 = "Fencing and Gates",
                Classification2 = "Chainlink",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: erect chainlink fence and posts 1.2m",
                UOM = "LM",
                AdjustedRate = 28.28f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17403",
                Classification1 = "Fencing and Gates",
                Classification2 = "Chainlink",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: erect chainlink fence and posts 1.8m",
                UOM = "LM",
                AdjustedRate = 32.08f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17405",
                Classification1 = "Fencing and Gates",
                Classification2 = "Chainlink",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew chainlink on existing posts 1.2m",
                UOM = "LM",
                AdjustedRate = 8.81f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17407",
                Classification1 = "Fencing and Gates",
                Classification2 = "Chainlink",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew chainlink on existing posts 1.8m",
                UOM = "LM",
                AdjustedRate = 10.23f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17409",
                Classification1 = "Fencing and Gates",
                Classification2 = "Chainlink",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: remove chainlink complete",
                UOM = "LM",
                AdjustedRate = 5.39f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17411",
                Classification1 = "Fencing and Gates",
                Classification2 = "Chainlink",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: resecure loose chainlink fence",
                UOM = "LM",
                AdjustedRate = 0.99f
            });

            // Concrete Panel is a single removal row at 6.87 per "LM", the same figure as removing
            // hit and miss fencing further down.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17701",
                Classification1 = "Fencing and Gates",
                Classification2 = "Concrete Panel",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: remove pcc post and slab",
                UOM = "LM",
                AdjustedRate = 6.87f
            });

            // Fencing - Boarded covers whole runs per "LM" and single parts per "NO". Its ids do
            // not step evenly (17110, 17111, 17113, 17114 and on). The 1.2m pcc-post row here
            // includes a gravel board, while the next row, with timber posts, does not.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17110",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew 1.2m board pcc post gravel board",
                UOM = "LM",
                AdjustedRate = 58.32f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17111",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew 1.2m board timber post",
                UOM = "LM",
                AdjustedRate = 54.75f
            });

            // Adding a gravel board to the 1.8m pcc-post fence raises the rate by 0.85, from 83.01
            // to 83.86 on the next row.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17113",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew 1.8m board pcc post",
                UOM = "LM",
                AdjustedRate = 83.01f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17114",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew 1.8m board pcc post gravel board",
                UOM = "LM",
                AdjustedRate = 83.86f
            });

            // Rail renewal is split into a first softwood rail at 16.18 and a 2nd-and-3rd-rail row
            // at 5.22, both per "NO".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17117",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew softwood rail",
                UOM = "NO",
                AdjustedRate = 16.18f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17119",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew 2nd and 3rd rail",
                UOM = "NO",
                AdjustedRate = 5.22f
            });

            // Single vertical boards (per "NO", 3.68) and runs of boards (per "LM", 36.14) at
            // 1.05m are separate rows. The same pattern repeats for 1.675m below, at 4.93 and
            // 47.42.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17121",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew vertical board 1.05m",
                UOM = "NO",
                AdjustedRate = 3.68f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17122",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew run of vertical board-1.05m",
                UOM = "LM",
                AdjustedRate = 36.14f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17123",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew vertical board 1.675m",
                UOM = "NO",
                AdjustedRate = 4.93f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17124",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew run of vertical board-1.675m",
                UOM = "LM",
                AdjustedRate = 47.42f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17125",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: remove board fence",
                UOM = "LM",
                AdjustedRate = 6.27f
            });

            // Renewing a timber gravel board is 10.51 and a pcc one 11.60 on the next row, so the
            // two materials differ by 1.09.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17127",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew timber gravel board",
                UOM = "NO",
                AdjustedRate = 10.51f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17128",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Boarded",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew pcc gravel board",
                UOM = "NO",
                AdjustedRate = 11.60f
            });

            // Fencing - Chestnut Pale: the renew row with posts is 12.35 and the one without posts
            // 8.78, a gap of 3.57. Both are "LM" rows.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17201",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Chestnut Pale",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew chestnut ne 1.5m and posts",
                UOM = "LM",
                AdjustedRate = 12.35f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17205",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Chestnut Pale",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew chestnut ne 1.5m",
                UOM = "LM",
                AdjustedRate = 8.78f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17209",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Chestnut Pale",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: remove damaged chestnut",
                UOM = "LM",
                AdjustedRate = 5.91f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17211",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Chestnut Pale",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew individual chestnut pale",
                UOM = "NO",
                AdjustedRate = 4.21f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17213",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Chestnut Pale",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: line wire support",
                UOM = "LM",
                AdjustedRate = 1.93f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17215",
                Classification1 = "Fencing and Gates",
                Classification2 = "Fencing - Chestnut Pale",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew 75mm strain post",
                UOM = "NO",
                AdjustedRate = 10.25f
            });

            // Garden Rail holds renew and remove rows at 0.575m high, both per "LM".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17501",
                Classification1 = "Fencing and Gates",
                Classification2 = "Garden Rail",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew garden rail 0.575m high",
                UOM = "LM",
                AdjustedRate = 22.41f
            });

            // 3.9f is written with one decimal place, and 3.90f on the Post and Wire row has two.
            // C# gives both literals the same float value, so the number of written decimals
            // carries no meaning.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17503",
                Classification1 = "Fencing and Gates",
                Classification2 = "Garden Rail",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: remove garden rail 0.575m high",
                UOM = "LM",
                AdjustedRate = 3.9f
            });

            // Gate Posts includes ids from other runs (21011, 19018) alongside the 250xx ids.
            // Placement follows Classification2, and some of its rows describe a gate frame or a
            // gate stop rather than a post.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "25001",
                Classification1 = "Fencing and Gates",
                Classification2 = "Gate Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE POST: renew timber",
                UOM = "NO",
                AdjustedRate = 39.98f
            });

            // A pcc gate post (27.07) is priced below a timber one (39.98).
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "25003",
                Classification1 = "Fencing and Gates",
                Classification2 = "Gate Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE POST: renew pcc",
                UOM = "NO",
                AdjustedRate = 27.07f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "25005",
                Classification1 = "Fencing and Gates",
                Classification2 = "Gate Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE FRAME: renew timber",
                UOM = "LM",
                AdjustedRate = 21.82f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "25011",
                Classification1 = "Fencing and Gates",
                Classification2 = "Gate Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE POST: renew or supply anchor post",
                UOM = "NO",
                AdjustedRate = 29.92f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "21011",
                Classification1 = "Fencing and Gates",
                Classification2 = "Gate Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: renew 50x25mm stop ne 2.0m",
                UOM = "NO",
                AdjustedRate = 5.68f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "19018",
                Classification1 = "Fencing and Gates",
                Classification2 = "Gate Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE POST AND GATE: renew and repair any fitting",
                UOM = "NO",
                AdjustedRate = 9.85f
            });

            // Handrails starts with 27503 and continues with 27303 to 27309, so insertion order
            // and id order differ. The refix row's id sits next to the balustrade refix id 27501.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "27503",
                Classification1 = "Fencing and Gates",
                Classification2 = "Handrails",
                Classification3 = "(NOT CATEGORISED)",
                Description = "HANDRAIL: refix any loose type",
                UOM = "LM",
                AdjustedRate = 9.00f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "27303",
                Classification1 = "Fencing and Gates",
                Classification2 = "Handrails",
                Classification3 = "(NOT CATEGORISED)",
                Description = "HANDRAIL: 6x50mm rail on brackets",
                UOM = "LM",
                AdjustedRate = 24.61f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "27305",
                Classification1 = "Fencing and Gates",
                Classification2 = "Handrails",
                Classification3 = "(NOT CATEGORISED)",
                Description = "HANDRAIL: 48mm galvanised steel tubular on brackets",
                UOM = "LM",
                AdjustedRate = 25.45f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "27307",
                Classification1 = "Fencing and Gates",
                Classification2 = "Handrails",
                Classification3 = "(NOT CATEGORISED)",
                Description = "HANDRAIL: pvc to core rail",
                UOM = "LM",
                AdjustedRate = 10.56f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "27309",
                Classification1 = "Fencing and Gates",
                Classification2 = "Handrails",
                Classification3 = "(NOT CATEGORISED)",
                Description = "HANDRAIL: renew mopstick handrail",
                UOM = "LM",
                AdjustedRate = 6.90f
            });

            // The Hit And Miss rows rise with height: 1.35m at 33.21, 1.8m at 38.17, and the
            // horizontal 1.8m version at 44.08. Removal is 6.87.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17601",
                Classification1 = "Fencing and Gates",
                Classification2 = "Hit And Miss",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew hit and miss 1.35m high",
                UOM = "LM",
                AdjustedRate = 33.21f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17603",
                Classification1 = "Fencing and Gates",
                Classification2 = "Hit And Miss",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew hit and miss 1.8m high",
                UOM = "LM",
                AdjustedRate = 38.17f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17604",
                Classification1 = "Fencing and Gates",
                Classification2 = "Hit And Miss",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew horizontal hit and miss 1.8m high",
                UOM = "LM",
                AdjustedRate = 44.08f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17609",
                Classification1 = "Fencing and Gates",
                Classification2 = "Hit And Miss",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: remove hit and miss",
                UOM = "LM",
                AdjustedRate = 6.87f
            });

            // Interwoven and Overlap Fence Panels prices single panels per "NO" here and erected
            // runs with posts per "LM" below. The 1.2m high and 1.2m wide panels share 33.97 under
            // different ids.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17301",
                Classification1 = "Fencing and Gates",
                Classification2 = "Interwoven and Overlap Fence Panels",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew 1.8m high panel",
                UOM = "NO",
                AdjustedRate = 35.55f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17302",
                Classification1 = "Fencing and Gates",
                Classification2 = "Interwoven and Overlap Fence Panels",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew 1.2m high panel",
                UOM = "NO",
                AdjustedRate = 33.97f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17308",
                Classification1 = "Fencing and Gates",
                Classification2 = "Interwoven and Overlap Fence Panels",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew 1.2m wide panel",
                UOM = "NO",
                AdjustedRate = 33.97f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17314",
                Classification1 = "Fencing and Gates",
                Classification2 = "Interwoven and Overlap Fence Panels",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew 0.9m high panel",
                UOM = "NO",
                AdjustedRate = 32.49f
            });

            // The erect rows form a grid of height and post type. Worked comparison: with timber
            // posts, 1.8m is 40.36, 1.2m is 36.62 and 0.9m is 32.84. With pcc posts, the same
            // heights are 44.44, 40.26 and 36.26, each 3.42 to 4.08 higher.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17303",
                Classification1 = "Fencing and Gates",
                Classification2 = "Interwoven and Overlap Fence Panels",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: erect 1.8m high panel with timber posts",
                UOM = "LM",
                AdjustedRate = 40.36f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17304",
                Classification1 = "Fencing and Gates",
                Classification2 = "Interwoven and Overlap Fence Panels",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: erect 1.2m high panel with timber posts",
                UOM = "LM",
                AdjustedRate = 36.62f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17316",
                Classification1 = "Fencing and Gates",
                Classification2 = "Interwoven and Overlap Fence Panels",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: erect 0.9m high panel with timber posts",
                UOM = "LM",
                AdjustedRate = 32.84f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17305",
                Classification1 = "Fencing and Gates",
                Classification2 = "Interwoven and Overlap Fence Panels",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: erect 1.8m high panel with pcc posts",
                UOM = "LM",
                AdjustedRate = 44.44f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17306",
                Classification1 = "Fencing and Gates",
                Classification2 = "Interwoven and Overlap Fence Panels",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: erect 1.2m high panel with pcc posts",
                UOM = "LM",
                AdjustedRate = 40.26f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17318",
                Classification1 = "Fencing and Gates",
                Classification2 = "Interwoven and Overlap Fence Panels",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: erect 0.9m high panel with pcc posts",
                UOM = "LM",
                AdjustedRate = 36.26f
            });

            // Removing a panel fence is 5.39, the same figure as removing chainlink, but it is
            // held as a separate row.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17307",
                Classification1 = "Fencing and Gates",
                Classification2 = "Interwoven and Overlap Fence Panels",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: remove panel fence complete",
                UOM = "LM",
                AdjustedRate = 5.39f
            });

            // Metal Gates: 1.0sm is 58.11 and 2.0sm is 120.18, slightly more than double, followed
            // by a repair row at 12.83.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "23001",
                Classification1 = "Fencing and Gates",
                Classification2 = "Metal Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: renew metal ne 1.0sm",
                UOM = "NO",
                AdjustedRate = 58.11f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "23003",
                Classification1 = "Fencing and Gates",
                Classification2 = "Metal Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: renew metal ne 2.0sm",
                UOM = "NO",
                AdjustedRate = 120.18f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "23009",
                Classification1 = "Fencing and Gates",
                Classification2 = "Metal Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: repair and ease and adjust metal gate",
                UOM = "NO",
                AdjustedRate = 12.83f
            });

            // The Palisade ids 17605, 17607 and 17611 interleave with the Hit And Miss ids 17601
            // to 17609, so id runs do not mark group boundaries.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17605",
                Classification1 = "Fencing and Gates",
                Classification2 = "Palisade",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew palisade 1.35m high",
                UOM = "LM",
                AdjustedRate = 36.56f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17607",
                Classification1 = "Fencing and Gates",
                Classification2 = "Palisade",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew palisade 1.8m high",
                UOM = "LM",
                AdjustedRate = 42.54f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17611",
                Classification1 = "Fencing and Gates",
                Classification2 = "Palisade",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: remove palisade",
                UOM = "LM",
                AdjustedRate = 7.63f
            });

            // Post and Rail: adding the third rail raises the rate from 26.23 to 29.04, a
            // difference of 2.81.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17651",
                Classification1 = "Fencing and Gates",
                Classification2 = "Post and Rail",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew post and 2 rail",
                UOM = "LM",
                AdjustedRate = 26.23f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17653",
                Classification1 = "Fencing and Gates",
                Classification2 = "Post and Rail",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew post and 3 rail",
                UOM = "LM",
                AdjustedRate = 29.04f
            });

            // Post and Wire: erecting new is 17.53, renewing the wires on existing posts 3.90, and
            // a single line wire 1.39, all per "LM".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17901",
                Classification1 = "Fencing and Gates",
                Classification2 = "Post and Wire",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: erect post and wire 1.2m",
                UOM = "LM",
                AdjustedRate = 17.53f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17903",
                Classification1 = "Fencing and Gates",
                Classification2 = "Post and Wire",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew wires to existing posts 1.2m",
                UOM = "LM",
                AdjustedRate = 3.90f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17905",
                Classification1 = "Fencing and Gates",
                Classification2 = "Post and Wire",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew or fix line wire",
                UOM = "LM",
                AdjustedRate = 1.39f
            });

            // Posts holds nine per-"NO" rows, from 6.15 to remove a post up to 32.02 for a pcc
            // post over 1.5m. The 1.5m split between the two pcc rows is carried only in their
            // Descriptions.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "19001",
                Classification1 = "Fencing and Gates",
                Classification2 = "Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCE POST: excavate remove and make good",
                UOM = "NO",
                AdjustedRate = 6.15f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "19003",
                Classification1 = "Fencing and Gates",
                Classification2 = "Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCE POST: refix loose post",
                UOM = "NO",
                AdjustedRate = 6.90f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "19005",
                Classification1 = "Fencing and Gates",
                Classification2 = "Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCE POST: renew timber to hardcore or concrete",
                UOM = "NO",
                AdjustedRate = 22.91f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "19007",
                Classification1 = "Fencing and Gates",
                Classification2 = "Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCE POST: renew timber to brickwork",
                UOM = "NO",
                AdjustedRate = 20.72f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "19009",
                Classification1 = "Fencing and Gates",
                Classification2 = "Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCE POST: renew timber in metpost",
                UOM = "NO",
                AdjustedRate = 19.89f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "19011",
                Classification1 = "Fencing and Gates",
                Classification2 = "Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCE POST: renew pcc ne 1.5m",
                UOM = "NO",
                AdjustedRate = 24.91f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "19013",
                Classification1 = "Fencing and Gates",
                Classification2 = "Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCE POST: renew pcc over 1.5m",
                UOM = "NO",
                AdjustedRate = 32.02f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "19015",
                Classification1 = "Fencing and Gates",
                Classification2 = "Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCE POST: fix 50x100mm sw batten",
                UOM = "NO",
                AdjustedRate = 11.89f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "19021",
                Classification1 = "Fencing and Gates",
                Classification2 = "Posts",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCE POST: repair with metspur",
                UOM = "NO",
                AdjustedRate = 13.51f
            });

            // Sundry Repairs mixes a per-"LM" make-safe row with per-"NO" part repairs. Renewing a
            // pale and lag is 4.75, and refixing one is 1.58.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17801",
                Classification1 = "Fencing and Gates",
                Classification2 = "Sundry Repairs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: make safe fencing",
                UOM = "LM",
                AdjustedRate = 9.87f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17803",
                Classification1 = "Fencing and Gates",
                Classification2 = "Sundry Repairs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: renew timber pale and lag",
                UOM = "NO",
                AdjustedRate = 4.75f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17805",
                Classification1 = "Fencing and Gates",
                Classification2 = "Sundry Repairs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: refix timber pale and lag",
                UOM = "NO",
                AdjustedRate = 1.58f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "17807",
                Classification1 = "Fencing and Gates",
                Classification2 = "Sundry Repairs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FENCING: fix galvanised repair bracket",
                UOM = "NO",
                AdjustedRate = 4.99f
            });

            // The Timber Gates ids are listed 21001, 21003, 21005 and then 21002, 21004, 21006:
            // renew rows first, then install-with-posts rows. Worked comparison for the smallest
            // size: renew is 58.89 and install with posts 110.61.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "21001",
                Classification1 = "Fencing and Gates",
                Classification2 = "Timber Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: renew timber ne 1.0sm",
                UOM = "NO",
                AdjustedRate = 58.89f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "21003",
                Classification1 = "Fencing and Gates",
                Classification2 = "Timber Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: renew timber ne 1.5sm",
                UOM = "NO",
                AdjustedRate = 70.51f
            });

            // A pair of timber gates is 163.21 to renew and 214.94 to install with posts, a
            // difference of 51.73.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "21005",
                Classification1 = "Fencing and Gates",
                Classification2 = "Timber Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: renew pair timber ne 2.5sm overall",
                UOM = "NO",
                AdjustedRate = 163.21f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "21002",
                Classification1 = "Fencing and Gates",
                Classification2 = "Timber Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: install timber ne 1.0sm and posts",
                UOM = "NO",
                AdjustedRate = 110.61f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "21004",
                Classification1 = "Fencing and Gates",
                Classification2 = "Timber Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: install timber ne 1.5sm and posts",
                UOM = "NO",
                AdjustedRate = 126.83f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "21006",
                Classification1 = "Fencing and Gates",
                Classification2 = "Timber Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATES: install pair timber ne 2.5sm and post",
                UOM = "NO",
                AdjustedRate = 214.94f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "21007",
                Classification1 = "Fencing and Gates",
                Classification2 = "Timber Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: repair and ease and adjust timber gate",
                UOM = "NO",
                AdjustedRate = 18.22f
            });

            // The capping row is per "LM" at 3.42, while every other Timber Gates row is per "NO".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "21013",
                Classification1 = "Fencing and Gates",
                Classification2 = "Timber Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: renew gate and fence capping",
                UOM = "LM",
                AdjustedRate = 3.42f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "21021",
                Classification1 = "Fencing and Gates",
                Classification2 = "Timber Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: install timber panel 1.2m high",
                UOM = "NO",
                AdjustedRate = 69.54f
            });

            // The timber panel gates are 69.54 at 1.2m and 79.03 at 1.8m.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "21023",
                Classification1 = "Fencing and Gates",
                Classification2 = "Timber Gates",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GATE: install timber panel 1.8m high",
                UOM = "NO",
                AdjustedRate = 79.03f
            });

            // Foundations is a one-row Classification1, and this is the only row whose
            // Classification2 is also the placeholder "(NOT CATEGORISED)". It has no named second
            // level.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "49001",
                Classification1 = "Foundations",
                Classification2 = "(NOT CATEGORISED)",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FOUNDATIONS: excavate concrete trench",
                UOM = "LM",
                AdjustedRate = 189.14f
            });

            // Groundworks: renewing an internal concrete floor is 99.43 per "SM", and a new one is
            // 91.15.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "15003",
                Classification1 = "Groundworks",
                Classification2 = "Internal Concrete Floor",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FLOOR: renew internal concrete insulation",
                UOM = "SM",
                AdjustedRate = 99.43f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "15007",
                Classification1 = "Groundworks",
                Classification2 = "Internal Concrete Floor",
                Classification3 = "(NOT CATEGORISED)",
                Description = "FLOOR: new internal concrete with insulation",
                UOM = "SM",
                AdjustedRate = 91.15f
            });

            // Steps, Stairs and Ramps - Concrete mixes "IT" for single steps with "LM" for
            // brick-on-edge steps and ramps.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "13001",
                Classification1 = "Groundworks",
                Classification2 = "Steps, Stairs and Ramps - Concrete",
                Classification3 = "(NOT CATEGORISED)",
                Description = "STEP: form or renew step in concrete paving",
                UOM = "IT",
                AdjustedRate = 26.34f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "13005",
                Classification1 = "Groundworks",
                Classification2 = "Steps, Stairs and Ramps - Concrete",
                Classification3 = "(NOT CATEGORISED)",
                Description = "STEP: form or renew pcc step in paving",
                UOM = "IT",
                AdjustedRate = 30.86f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "13009",
                Classification1 = "Groundworks",
                Classification2 = "Steps, Stairs and Ramps - Concrete",
                Classification3 = "(NOT CATEGORISED)",
                Description = "STEP: form brick-on-edge step",
                UOM = "LM",
                AdjustedRate = 13.70f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "13011",
                Classification1 = "Groundworks",
                Classification2 = "Steps, Stairs and Ramps - Concrete",
                Classification3 = "(NOT CATEGORISED)",
                Description = "STEP: repair damaged concrete",
                UOM = "IT",
                AdjustedRate = 13.32f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "13013",
                Classification1 = "Groundworks",
                Classification2 = "Steps, Stairs and Ramps - Concrete",
                Classification3 = "(NOT CATEGORISED)",
                Description = "STEP: refix and bed loose step",
                UOM = "IT",
                AdjustedRate = 5.03f
            });

            // The concrete ramp, at 68.24 per "LM", is the largest rate in the steps group.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "13015",
                Classification1 = "Groundworks",
                Classification2 = "Steps, Stairs and Ramps - Concrete",
                Classification3 = "(NOT CATEGORISED)",
                Description = "RAMP: construct concrete ramp",
                UOM = "LM",
                AdjustedRate = 68.24f
            });

            // Outbuildings and sundry items, written partly in lower case, starts here, and exact
            // matches must use this capitalisation. Bollard rates range from 42.91 for timber to
            // 125.20 for lockable steel.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "31001",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Bollards",
                Classification3 = "(NOT CATEGORISED)",
                Description = "BOLLARD: renew or fix new lockable steel",
                UOM = "NO",
                AdjustedRate = 125.20f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "31005",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Bollards",
                Classification3 = "(NOT CATEGORISED)",
                Description = "BOLLARD: renew or fix new 914mm high steel",
                UOM = "NO",
                AdjustedRate = 84.68f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "31009",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Bollards",
                Classification3 = "(NOT CATEGORISED)",
                Description = "BOLLARD: renew or fix new pcc 900mm high",
                UOM = "NO",
                AdjustedRate = 65.68f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "31013",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Bollards",
                Classification3 = "(NOT CATEGORISED)",
                Description = "BOLLARD: renew or fix new 800mm timber",
                UOM = "NO",
                AdjustedRate = 42.91f
            });

            // Coal Bunker: the new bunker on an existing base (136.11) and the base preparation
            // (43.08) are separate rows, which together total 179.19.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "80001",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Coal Bunker",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COAL BUNKER: remove existing",
                UOM = "NO",
                AdjustedRate = 30.55f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "80003",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Coal Bunker",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COAL BUNKER: renew wooden top",
                UOM = "NO",
                AdjustedRate = 38.62f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "80005",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Coal Bunker",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COAL BUNKER: renew concrete top",
                UOM = "NO",
                AdjustedRate = 34.83f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "80007",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Coal Bunker",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COAL BUNKER: fix new to existing base",
                UOM = "NO",
                AdjustedRate = 136.11f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "80009",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Coal Bunker",
                Classification3 = "(NOT CATEGORISED)",
                Description = "COAL BUNKER: prepare base",
                UOM = "NO",
                AdjustedRate = 43.08f
            });

            // Signs: the three new-sign rows share 41.14, and the row for an existing sign here is
            // 9.37.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "29301",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Signs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SIGN: collect and fix",
                UOM = "NO",
                AdjustedRate = 9.37f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "29303",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Signs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SIGN: new no parking",
                UOM = "NO",
                AdjustedRate = 41.14f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "29305",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Signs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SIGN: new no ball games",
                UOM = "NO",
                AdjustedRate = 41.14f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "29307",
                Classification1 = "Outbuildings and sundry items",
                Classification2 = "Signs",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SIGN: new no dogs",
                UOM = "NO",
                AdjustedRate = 41.14f
            });

            // Plumbing starts with Grey Water inspections. The 2 wc inspection at 57.50 is 11.91
            // more than the 1 wc one at 45.59.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "640101",
                Classification1 = "Plumbing",
                Classification2 = "Grey Water",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GREY WATER: annual inspection 1 wc sytem",
                UOM = "IT",
                AdjustedRate = 45.59f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "640103",
                Classification1 = "Plumbing",
                Classification2 = "Grey Water",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GREY WATER: annual inspection 2 wc sytem",
                UOM = "IT",
                AdjustedRate = 57.50f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "640201",
                Classification1 = "Plumbing",
                Classification2 = "Grey Water",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GREY WATER: periodic inspection",
                UOM = "IT",
                AdjustedRate = 35.05f
            });

            // The Hose Pipe and Water Butt rows describe rainwater items under Plumbing. The 500
            // litre butt at 152.52 is 36.80 more than the 250 litre one at 115.72.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "640505",
                Classification1 = "Plumbing",
                Classification2 = "Hose Pipe",
                Classification3 = "(NOT CATEGORISED)",
                Description = "RAINWATER: renew or install 20m hose",
                UOM = "IT",
                AdjustedRate = 23.95f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "640501",
                Classification1 = "Plumbing",
                Classification2 = "Water Butt",
                Classification3 = "(NOT CATEGORISED)",
                Description = "RAINWATER: renew or install ne250 litre water butt",
                UOM = "NO",
                AdjustedRate = 115.72f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "640503",
                Classification1 = "Plumbing",
                Classification2 = "Water Butt",
                Classification3 = "(NOT CATEGORISED)",
                Description = "RAINWATER: renew or install ne500 litre water butt",
                UOM = "NO",
                AdjustedRate = 152.52f
            });

            // Water Storage Tanks lists 706001 before 705001 and 705003, again following the list
            // layout rather than id order.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "706001",
                Classification1 = "Plumbing",
                Classification2 = "Water Storage Tanks",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TANK: renew insulation to feed and expansion",
                UOM = "NO",
                AdjustedRate = 6.22f
            });

            // Renewing an 18 litre tank is 101.02, against 24.41 to drain, clean and refill one.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "705001",
                Classification1 = "Plumbing",
                Classification2 = "Water Storage Tanks",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TANK: renew 18 litre feed and expansion",
                UOM = "NO",
                AdjustedRate = 101.02f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "705003",
                Classification1 = "Plumbing",
                Classification2 = "Water Storage Tanks",
                Classification3 = "(NOT CATEGORISED)",
                Description = "TANK: drain clean out refill feed and expansion",
                UOM = "NO",
                AdjustedRate = 24.41f
            });

            // Roofing begins with Green, priced per "SM": 5.37 for sedum-only annual maintenance
            // and 6.63 when rock plants are included.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "210001",
                Classification1 = "Roofing",
                Classification2 = "Green",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GREEN ROOF: annual maintenance - sedums",
                UOM = "SM",
                AdjustedRate = 5.37f
            });

            // This Description contains an en dash rather than a hyphen, while the row above uses
            // a hyphen. The character is stored as given, so a search typed with a hyphen will not
            // match this text exactly.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "210003",
                Classification1 = "Roofing",
                Classification2 = "Green",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GREEN ROOF: annual maintenance – sedums rock plants",
                UOM = "SM",
                AdjustedRate = 6.63f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "210101",
                Classification1 = "Roofing",
                Classification2 = "Green",
                Classification3 = "(NOT CATEGORISED)",
                Description = "GREEN ROOF: water in periods of drought",
                UOM = "SM",
                AdjustedRate = 2.34f
            });

            // Inspections holds client-inspection rows under Roofing. The debris row is priced per
            // "SM" (1.87), and the other two per "IT".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "221001",
                Classification1 = "Roofing",
                Classification2 = "Inspections",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CLIENT INSPECTION: provide and erect ladder",
                UOM = "IT",
                AdjustedRate = 28.12f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "221003",
                Classification1 = "Roofing",
                Classification2 = "Inspections",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CLIENT INSPECTION: remove all debris etc",
                UOM = "SM",
                AdjustedRate = 1.87f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "298001",
                Classification1 = "Roofing",
                Classification2 = "Inspections",
                Classification3 = "(NOT CATEGORISED)",
                Description = "CLIENT INSPECTION: roofing",
                UOM = "IT",
                AdjustedRate = 14.06f
            });

            // Specialist Treatments begins here. Its Classification2 value "Anit-Vandal Paint "
            // ends with a space that is stored with the text, as in the garden group above.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "438601",
                Classification1 = "Specialist Treatments",
                Classification2 = "Anit-Vandal Paint ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "PIPEWORK: prepare 2 coats anti climb to pipes",
                UOM = "LM",
                AdjustedRate = 7.33f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "438611",
                Classification1 = "Specialist Treatments",
                Classification2 = "Anit-Vandal Paint ",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALLS: prepare apply 2 coats anti climb",
                UOM = "SM",
                AdjustedRate = 10.75f
            });

            // Bituminous Emulsion Damp Proofing Solution - External Wall is a one-row group at
            // 8.18 per "SM".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "438401",
                Classification1 = "Specialist Treatments",
                Classification2 = "Bituminous Emulsion Damp Proofing Solution - External Wall",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALLS: prepare 2 coats bitumin damp proof",
                UOM = "SM",
                AdjustedRate = 8.18f
            });

            // 35.6f has one decimal place and is the same float as 35.60f, so the written form of
            // a literal makes no difference to the stored rate.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "411201",
                Classification1 = "Specialist Treatments",
                Classification2 = "Damp Proof Treatment Plasterwork",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: hack off replaster 1.0m band",
                UOM = "SM",
                AdjustedRate = 35.6f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "411203",
                Classification1 = "Specialist Treatments",
                Classification2 = "Damp Proof Treatment Plasterwork",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: hack off render and skim 1.0m band",
                UOM = "SM",
                AdjustedRate = 41.15f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "411205",
                Classification1 = "Specialist Treatments",
                Classification2 = "Damp Proof Treatment Plasterwork",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: dub out 25mm prior replaster",
                UOM = "SM",
                AdjustedRate = 13.76f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "411207",
                Classification1 = "Specialist Treatments",
                Classification2 = "Damp Proof Treatment Plasterwork",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: hack off and apply render",
                UOM = "SM",
                AdjustedRate = 26.98f
            });

            // The damp-proof plaster rows range from 7.32 for a new skim coat here up to 41.15 for
            // render and skim, all per "SM".
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "411209",
                Classification1 = "Specialist Treatments",
                Classification2 = "Damp Proof Treatment Plasterwork",
                Classification3 = "(NOT CATEGORISED)",
                Description = "WALL: hack off and apply new skim coat",
                UOM = "SM",
                AdjustedRate = 7.32f
            });

            // Graffiti removal (8.24) and anti-graffiti paint (6.40, next row) are separate
            // per-"SM" rows.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "435501",
                Classification1 = "Specialist Treatments",
                Classification2 = "Graffiti Removal - External Surfaces",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SURFACES: remove graffiti rinse dry",
                UOM = "SM",
                AdjustedRate = 8.24f
            });

            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "435511",
                Classification1 = "Specialist Treatments",
                Classification2 = "Graffiti Removal - External Surfaces",
                Classification3 = "(NOT CATEGORISED)",
                Description = "SURFACES: apply anti-graffitti paint",
                UOM = "SM",
                AdjustedRate = 6.40f
            });

            // This is the last row of the batch. Its ComponentId "1400030" has seven characters,
            // like the Access ids, and its lower-case Description ends with a space that is saved
            // as part of the text.
            mConnection.Insert(new EntityLookupRateIXDAZO()
            {
                ProjectId = 2,
                ComponentId = "1400030",
                Classification1 = "Specialist Treatments",
                Classification2 = "Pest Control",
                Classification3 = "(NOT CATEGORISED)",
                Description = "provide pigeon spikes ",
                UOM = "LM",
                AdjustedRate = 8.20f
            });
            // Closes the batch opened by TransStart. It is reached only when every Insert above
            // has returned, and it must stay after the last Insert so that any row added to the
            // list falls inside the batch.
            TransEnd();
        }

    }
}
