/*
 * Seeds the CodigoRetorno table with a fixed catalogue of four-character return codes, grouped by
 * an origin value of TC or DD, through Entity Framework 6 migration operations. The single method
 * queues one INSERT per row through DbMigration.Sql. Nothing reaches the database until the
 * migration that calls it is applied, and the statements then run in the order written. The TC
 * block comes first with 89 rows and the DD block follows with 128, for 217 rows in all. Each
 * row's description is built from its origin and code, so all three columns must stay consistent
 * when rows are added or changed.
 */
namespace Syvelin.Model.Migrations
{
    using System.Data.Entity.Migrations;
    
    public partial class InitDb : DbMigration
    {
        /// <summary>
        /// Adds no rows itself: each Sql call appends a raw SQL operation to this migration's
        /// operation list, and Entity Framework runs those operations, by default inside the
        /// migration's transaction, when the migration is applied. The method is private to InitDb,
        /// so it can only be invoked from inside the migration. Invoking it twice would queue every
        /// INSERT a second time. A failing statement, such as a duplicate key, makes the migration
        /// fail at apply time rather than during this call.
        /// </summary>
        void LoadCodigoRetorno()
        {

            // The statements use SQL Server syntax: bracketed identifiers, and N-prefixed literals
            // so the values are sent as Unicode strings. Each statement names its three columns,
            // so the inserts do not depend on the table's column order, and any other column the
            // table has must accept a default or null. Worked example: code M000 with origin TC
            // yields the description BD_CodRetorno_TC_M000.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M000',N'TC',N'BD_CodRetorno_TC_M000')");
            // The M000 to M009 run has no gaps for this origin and is repeated unchanged under DD
            // further down.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M001',N'TC',N'BD_CodRetorno_TC_M001')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M002',N'TC',N'BD_CodRetorno_TC_M002')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M003',N'TC',N'BD_CodRetorno_TC_M003')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M004',N'TC',N'BD_CodRetorno_TC_M004')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M005',N'TC',N'BD_CodRetorno_TC_M005')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M006',N'TC',N'BD_CodRetorno_TC_M006')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M007',N'TC',N'BD_CodRetorno_TC_M007')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M008',N'TC',N'BD_CodRetorno_TC_M008')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M009',N'TC',N'BD_CodRetorno_TC_M009')");
            // MO01 and MO02 carry the letter O in the second position, so as strings they compare
            // and sort apart from the digit-based M0 run above.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MO01',N'TC',N'BD_CodRetorno_TC_MO01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MO02',N'TC',N'BD_CodRetorno_TC_MO02')");
            // L000 to L002 are shared with the DD block, which lists the same three values in the
            // same order.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'L000',N'TC',N'BD_CodRetorno_TC_L000')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'L001',N'TC',N'BD_CodRetorno_TC_L001')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'L002',N'TC',N'BD_CodRetorno_TC_L002')");
            // The LH series skips several numbers, such as LH04, LH05, LH10 and LH21. The DD block
            // lists exactly the same LH values, so adding an LH code for one origin does not add
            // it for the other.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH03',N'TC',N'BD_CodRetorno_TC_LH03')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH06',N'TC',N'BD_CodRetorno_TC_LH06')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH07',N'TC',N'BD_CodRetorno_TC_LH07')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH08',N'TC',N'BD_CodRetorno_TC_LH08')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH09',N'TC',N'BD_CodRetorno_TC_LH09')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH11',N'TC',N'BD_CodRetorno_TC_LH11')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH12',N'TC',N'BD_CodRetorno_TC_LH12')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH13',N'TC',N'BD_CodRetorno_TC_LH13')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH14',N'TC',N'BD_CodRetorno_TC_LH14')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH15',N'TC',N'BD_CodRetorno_TC_LH15')");
            // LH16 to LH18 run without a gap, but LH19 is absent under both origins, so the series
            // resumes at LH20.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH16',N'TC',N'BD_CodRetorno_TC_LH16')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH17',N'TC',N'BD_CodRetorno_TC_LH17')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH18',N'TC',N'BD_CodRetorno_TC_LH18')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH20',N'TC',N'BD_CodRetorno_TC_LH20')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH22',N'TC',N'BD_CodRetorno_TC_LH22')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH23',N'TC',N'BD_CodRetorno_TC_LH23')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH24',N'TC',N'BD_CodRetorno_TC_LH24')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH25',N'TC',N'BD_CodRetorno_TC_LH25')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH26',N'TC',N'BD_CodRetorno_TC_LH26')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH27',N'TC',N'BD_CodRetorno_TC_LH27')");
            // LT02 and LT03 close the letter-prefixed group. Every code from M000 to LT03 in this
            // block has a matching row under DD.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LT02',N'TC',N'BD_CodRetorno_TC_LT02')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LT03',N'TC',N'BD_CodRetorno_TC_LT03')");
            // Codes made only of digits are inserted as quoted strings, so leading zeros survive:
            // 0000 stays four characters rather than becoming 0.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0000',N'TC',N'BD_CodRetorno_TC_0000')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0001',N'TC',N'BD_CodRetorno_TC_0001')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0002',N'TC',N'BD_CodRetorno_TC_0002')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0003',N'TC',N'BD_CodRetorno_TC_0003')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0004',N'TC',N'BD_CodRetorno_TC_0004')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0005',N'TC',N'BD_CodRetorno_TC_0005')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0006',N'TC',N'BD_CodRetorno_TC_0006')");
            // 0007 is present only under TC. The DD block's numeric run leaves it out, so a query
            // for 0007 with origin DD finds no row.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0007',N'TC',N'BD_CodRetorno_TC_0007')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0008',N'TC',N'BD_CodRetorno_TC_0008')");
            // 0009 is also TC-only, while 0010 appears under both origins.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0009',N'TC',N'BD_CodRetorno_TC_0009')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0010',N'TC',N'BD_CodRetorno_TC_0010')");
            // The TC numeric sequence jumps from 0010 to 0014 and later to 0021–0023 and 0025.
            // Codes 0014, 0021, 0022, 0023 and 0025 have no DD counterpart.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0014',N'TC',N'BD_CodRetorno_TC_0014')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0015',N'TC',N'BD_CodRetorno_TC_0015')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0016',N'TC',N'BD_CodRetorno_TC_0016')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0017',N'TC',N'BD_CodRetorno_TC_0017')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0018',N'TC',N'BD_CodRetorno_TC_0018')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0021',N'TC',N'BD_CodRetorno_TC_0021')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0022',N'TC',N'BD_CodRetorno_TC_0022')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0023',N'TC',N'BD_CodRetorno_TC_0023')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0025',N'TC',N'BD_CodRetorno_TC_0025')");
            // The A-numbered codes under TC, A259 to A293, share no value with the DD A-numbered
            // codes, A303 to A392, so the two ranges do not overlap.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A259',N'TC',N'BD_CodRetorno_TC_A259')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A262',N'TC',N'BD_CodRetorno_TC_A262')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A263',N'TC',N'BD_CodRetorno_TC_A263')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A290',N'TC',N'BD_CodRetorno_TC_A290')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A293',N'TC',N'BD_CodRetorno_TC_A293')");
            // AM01 and AM02 sit here between the A-numbered and R-numbered groups, whereas the DD
            // block places them after AGNT. Source order has no effect on lookups, because a table
            // has no inherent row order without an ORDER BY.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AM01',N'TC',N'BD_CodRetorno_TC_AM01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AM02',N'TC',N'BD_CodRetorno_TC_AM02')");
            // CURR and ED05 reappear under DD, while FOCR two lines down exists only under TC.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'CURR',N'TC',N'BD_CodRetorno_TC_CURR')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'ED05',N'TC',N'BD_CodRetorno_TC_ED05')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'FOCR',N'TC',N'BD_CodRetorno_TC_FOCR')");
            // R216 to R220 are consecutive here. DD shares only R217 and R219 from this range, so
            // R216, R218 and R220 are TC-only.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R216',N'TC',N'BD_CodRetorno_TC_R216')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R217',N'TC',N'BD_CodRetorno_TC_R217')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R218',N'TC',N'BD_CodRetorno_TC_R218')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R219',N'TC',N'BD_CodRetorno_TC_R219')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R220',N'TC',N'BD_CodRetorno_TC_R220')");
            // Every code from AC01 to the end of this block also appears in the DD block's
            // lettered tail, except BE04.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AC01',N'TC',N'BD_CodRetorno_TC_AC01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AC04',N'TC',N'BD_CodRetorno_TC_AC04')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AC06',N'TC',N'BD_CodRetorno_TC_AC06')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AG01',N'TC',N'BD_CodRetorno_TC_AG01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AG02',N'TC',N'BD_CodRetorno_TC_AG02')");
            // AGNT, CUST and DUPL are all-letter codes stored the same way as the numbered ones.
            // CodRetorno receives them verbatim, and the description repeats them unchanged.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AGNT',N'TC',N'BD_CodRetorno_TC_AGNT')");
            // BE04 has no DD counterpart and is the only code in this lettered tail that belongs
            // to TC alone.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'BE04',N'TC',N'BD_CodRetorno_TC_BE04')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'CUST',N'TC',N'BD_CodRetorno_TC_CUST')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'DUPL',N'TC',N'BD_CodRetorno_TC_DUPL')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MD07',N'TC',N'BD_CodRetorno_TC_MD07')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MS02',N'TC',N'BD_CodRetorno_TC_MS02')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MS03',N'TC',N'BD_CodRetorno_TC_MS03')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RC01',N'TC',N'BD_CodRetorno_TC_RC01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RR01',N'TC',N'BD_CodRetorno_TC_RR01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RR02',N'TC',N'BD_CodRetorno_TC_RR02')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RR03',N'TC',N'BD_CodRetorno_TC_RR03')");
            // Last of the 89 TC rows. A new TC code should keep the description pattern
            // BD_CodRetorno_TC_ followed by the same four characters used in CodRetorno.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RR04',N'TC',N'BD_CodRetorno_TC_RR04')");
         // Start of the 128 DD rows. Many codes here repeat a TC code, as M000 does, so any unique
         // constraint or key on the table must include Origem alongside CodRetorno, or this first
         // statement would fail and the migration would not apply. Example: (M000, TC) and (M000,
         // DD) are two distinct rows whose descriptions differ only in the origin segment.
         Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M000',N'DD',N'BD_CodRetorno_DD_M000')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M001',N'DD',N'BD_CodRetorno_DD_M001')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M002',N'DD',N'BD_CodRetorno_DD_M002')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M003',N'DD',N'BD_CodRetorno_DD_M003')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M004',N'DD',N'BD_CodRetorno_DD_M004')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M005',N'DD',N'BD_CodRetorno_DD_M005')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M006',N'DD',N'BD_CodRetorno_DD_M006')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M007',N'DD',N'BD_CodRetorno_DD_M007')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M008',N'DD',N'BD_CodRetorno_DD_M008')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'M009',N'DD',N'BD_CodRetorno_DD_M009')");
            // MO01 and MO02 mirror the TC rows with the letter O, and the description keeps the
            // same letter, as in BD_CodRetorno_DD_MO01.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MO01',N'DD',N'BD_CodRetorno_DD_MO01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MO02',N'DD',N'BD_CodRetorno_DD_MO02')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'L000',N'DD',N'BD_CodRetorno_DD_L000')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'L001',N'DD',N'BD_CodRetorno_DD_L001')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'L002',N'DD',N'BD_CodRetorno_DD_L002')");
            // The DD LH rows repeat the TC list value for value, LH03 through LH27, with the same
            // gaps.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH03',N'DD',N'BD_CodRetorno_DD_LH03')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH06',N'DD',N'BD_CodRetorno_DD_LH06')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH07',N'DD',N'BD_CodRetorno_DD_LH07')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH08',N'DD',N'BD_CodRetorno_DD_LH08')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH09',N'DD',N'BD_CodRetorno_DD_LH09')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH11',N'DD',N'BD_CodRetorno_DD_LH11')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH12',N'DD',N'BD_CodRetorno_DD_LH12')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH13',N'DD',N'BD_CodRetorno_DD_LH13')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH14',N'DD',N'BD_CodRetorno_DD_LH14')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH15',N'DD',N'BD_CodRetorno_DD_LH15')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH16',N'DD',N'BD_CodRetorno_DD_LH16')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH17',N'DD',N'BD_CodRetorno_DD_LH17')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH18',N'DD',N'BD_CodRetorno_DD_LH18')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH20',N'DD',N'BD_CodRetorno_DD_LH20')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH22',N'DD',N'BD_CodRetorno_DD_LH22')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH23',N'DD',N'BD_CodRetorno_DD_LH23')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH24',N'DD',N'BD_CodRetorno_DD_LH24')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH25',N'DD',N'BD_CodRetorno_DD_LH25')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH26',N'DD',N'BD_CodRetorno_DD_LH26')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LH27',N'DD',N'BD_CodRetorno_DD_LH27')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LT02',N'DD',N'BD_CodRetorno_DD_LT02')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'LT03',N'DD',N'BD_CodRetorno_DD_LT03')");
            // The DD numeric run covers 0000 to 0006 without a gap, then continues with 0008 and
            // 0010, skipping the 0007 and 0009 that TC has.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0000',N'DD',N'BD_CodRetorno_DD_0000')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0001',N'DD',N'BD_CodRetorno_DD_0001')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0002',N'DD',N'BD_CodRetorno_DD_0002')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0003',N'DD',N'BD_CodRetorno_DD_0003')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0004',N'DD',N'BD_CodRetorno_DD_0004')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0005',N'DD',N'BD_CodRetorno_DD_0005')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0006',N'DD',N'BD_CodRetorno_DD_0006')");	
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0008',N'DD',N'BD_CodRetorno_DD_0008')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0010',N'DD',N'BD_CodRetorno_DD_0010')");
            // 0012 appears only under DD; TC has no 0012 row.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0012',N'DD',N'BD_CodRetorno_DD_0012')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0015',N'DD',N'BD_CodRetorno_DD_0015')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0016',N'DD',N'BD_CodRetorno_DD_0016')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0017',N'DD',N'BD_CodRetorno_DD_0017')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0018',N'DD',N'BD_CodRetorno_DD_0018')");
            // 0019 and 0020 are DD-only. The DD numeric codes stop at 0020, while the TC ones
            // continue with 0021 and higher.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0019',N'DD',N'BD_CodRetorno_DD_0019')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'0020',N'DD',N'BD_CodRetorno_DD_0020')");
            // A303 to A392 are the DD A-numbered codes, none of which exists under TC. The numbers
            // are not consecutive, so values such as A306 and A310 simply have no row.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A303',N'DD',N'BD_CodRetorno_DD_A303')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A304',N'DD',N'BD_CodRetorno_DD_A304')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A305',N'DD',N'BD_CodRetorno_DD_A305')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A307',N'DD',N'BD_CodRetorno_DD_A307')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A308',N'DD',N'BD_CodRetorno_DD_A308')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A309',N'DD',N'BD_CodRetorno_DD_A309')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A311',N'DD',N'BD_CodRetorno_DD_A311')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A343',N'DD',N'BD_CodRetorno_DD_A343')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A367',N'DD',N'BD_CodRetorno_DD_A367')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'A392',N'DD',N'BD_CodRetorno_DD_A392')");
            // The DD R-numbered codes run from R205 to R263 with many gaps. R217 and R219 are the
            // only two that also occur under TC.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R205',N'DD',N'BD_CodRetorno_DD_R205')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R207',N'DD',N'BD_CodRetorno_DD_R207')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R211',N'DD',N'BD_CodRetorno_DD_R211')");
            // This R217 row pairs with the TC row R217. The two differ only in Origem and in the
            // DD segment of the description.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R217',N'DD',N'BD_CodRetorno_DD_R217')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R219',N'DD',N'BD_CodRetorno_DD_R219')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R223',N'DD',N'BD_CodRetorno_DD_R223')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R226',N'DD',N'BD_CodRetorno_DD_R226')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R229',N'DD',N'BD_CodRetorno_DD_R229')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R230',N'DD',N'BD_CodRetorno_DD_R230')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R231',N'DD',N'BD_CodRetorno_DD_R231')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R234',N'DD',N'BD_CodRetorno_DD_R234')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R241',N'DD',N'BD_CodRetorno_DD_R241')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R242',N'DD',N'BD_CodRetorno_DD_R242')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R247',N'DD',N'BD_CodRetorno_DD_R247')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R250',N'DD',N'BD_CodRetorno_DD_R250')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R256',N'DD',N'BD_CodRetorno_DD_R256')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R257',N'DD',N'BD_CodRetorno_DD_R257')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'R263',N'DD',N'BD_CodRetorno_DD_R263')");
            // RS01 to RS10 form an unbroken series, followed by RS14 to RS18 and then RS21. No RS
            // code exists under TC.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS01',N'DD',N'BD_CodRetorno_DD_RS01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS02',N'DD',N'BD_CodRetorno_DD_RS02')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS03',N'DD',N'BD_CodRetorno_DD_RS03')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS04',N'DD',N'BD_CodRetorno_DD_RS04')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS05',N'DD',N'BD_CodRetorno_DD_RS05')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS06',N'DD',N'BD_CodRetorno_DD_RS06')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS07',N'DD',N'BD_CodRetorno_DD_RS07')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS08',N'DD',N'BD_CodRetorno_DD_RS08')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS09',N'DD',N'BD_CodRetorno_DD_RS09')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS10',N'DD',N'BD_CodRetorno_DD_RS10')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS14',N'DD',N'BD_CodRetorno_DD_RS14')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS15',N'DD',N'BD_CodRetorno_DD_RS15')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS16',N'DD',N'BD_CodRetorno_DD_RS16')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS17',N'DD',N'BD_CodRetorno_DD_RS17')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS18',N'DD',N'BD_CodRetorno_DD_RS18')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RS21',N'DD',N'BD_CodRetorno_DD_RS21')");
            // The DD lettered tail starts here. It contains every lettered TC code except BE04 and
            // FOCR, and adds AC13, AM04, AM05, CUTA, DT01, FF05, MD01, MD02, MD06, SL01 and UPAY.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AC01',N'DD',N'BD_CodRetorno_DD_AC01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AC04',N'DD',N'BD_CodRetorno_DD_AC04')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AC06',N'DD',N'BD_CodRetorno_DD_AC06')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AC13',N'DD',N'BD_CodRetorno_DD_AC13')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AG01',N'DD',N'BD_CodRetorno_DD_AG01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AG02',N'DD',N'BD_CodRetorno_DD_AG02')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AGNT',N'DD',N'BD_CodRetorno_DD_AGNT')");
            // Within this tail the rows are in alphabetical order, unlike the TC block, where
            // AM01, AM02, CURR and ED05 come before the AC codes. The ordering is cosmetic,
            // because each statement stands on its own.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AM01',N'DD',N'BD_CodRetorno_DD_AM01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AM02',N'DD',N'BD_CodRetorno_DD_AM02')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AM04',N'DD',N'BD_CodRetorno_DD_AM04')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'AM05',N'DD',N'BD_CodRetorno_DD_AM05')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'CURR',N'DD',N'BD_CodRetorno_DD_CURR')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'CUST',N'DD',N'BD_CodRetorno_DD_CUST')");
            // CUTA and DT01 are DD-only additions between CUST and DUPL.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'CUTA',N'DD',N'BD_CodRetorno_DD_CUTA')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'DT01',N'DD',N'BD_CodRetorno_DD_DT01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'DUPL',N'DD',N'BD_CodRetorno_DD_DUPL')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'ED05',N'DD',N'BD_CodRetorno_DD_ED05')");
            // FF05 is DD-only. MD01, MD02 and MD06 also have no TC row, whereas MD07 is shared
            // with TC.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'FF05',N'DD',N'BD_CodRetorno_DD_FF05')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MD01',N'DD',N'BD_CodRetorno_DD_MD01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MD02',N'DD',N'BD_CodRetorno_DD_MD02')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MD06',N'DD',N'BD_CodRetorno_DD_MD06')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MD07',N'DD',N'BD_CodRetorno_DD_MD07')");
            // MS02 and MS03 are shared with TC and keep the same relative order in both blocks.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MS02',N'DD',N'BD_CodRetorno_DD_MS02')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'MS03',N'DD',N'BD_CodRetorno_DD_MS03')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RC01',N'DD',N'BD_CodRetorno_DD_RC01')");
            // RR01 to RR04 repeat the TC group of the same name, with DD descriptions.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RR01',N'DD',N'BD_CodRetorno_DD_RR01')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RR02',N'DD',N'BD_CodRetorno_DD_RR02')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RR03',N'DD',N'BD_CodRetorno_DD_RR03')");
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'RR04',N'DD',N'BD_CodRetorno_DD_RR04')");
            // SL01 and UPAY are DD-only and end the catalogue.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'SL01',N'DD',N'BD_CodRetorno_DD_SL01')");
            // Final queued statement. By default every INSERT here shares the migration's
            // transaction, so a failure in any of them leaves none of these rows committed. Entity
            // Framework creates no inverse for raw Sql operations, so removing these rows takes
            // explicit DELETE statements.
            Sql("INSERT INTO [CodigoRetorno] ([CodRetorno],[Origem],[DescricaoRetorno]) VALUES (N'UPAY',N'DD',N'BD_CodRetorno_DD_UPAY')");

        }
    }
}
