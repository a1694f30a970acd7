/*
 * An Entity Framework code-first migration that builds the schema for vouchers and accounting
 * periods. Up creates five tables: transactions, branches, years, periods and voucher types. It
 * also adds lookup indexes on the id columns of the transaction and period tables. Down drops
 * those five indexes first and then the five tables, which takes the schema back to its state
 * before Up.
 */
namespace Syvelin.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitDb : DbMigration
    {
        /// <summary>
        /// No foreign key is declared anywhere in this method. The indexed BranchId, YearId,
        /// PeriodId and VoucherTypeId columns therefore speed up lookups but are not enforced as
        /// references. For the same reason, the order of the CreateTable calls carries no
        /// dependency.
        /// </summary>
        public override void Up()
        {
            // TrxId is an identity primary key. Amount is stored as required text of at most 11
            // characters, while Effect, DCAmount and Balance are nullable decimal(18,2) columns.
            // Such a column holds at most 16 digits before the point, so its largest value is
            // 9999999999999999.99. Each Index call takes EF's default name, such as IX_BranchId,
            // and Down relies on that name.
            CreateTable(
                "dbo.Trx",
                c => new
                    {
                        TrxId = c.Int(nullable: false, identity: true),
                        BranchId = c.Int(nullable: false),
                        YearId = c.Int(nullable: false),
                        VoucherNo = c.String(nullable: false, maxLength: 70),
                        VoucherRef = c.String(nullable: false, maxLength: 35),
                        Narration = c.String(maxLength: 34),
                        ChequeNo = c.String(maxLength: 34),
                        VoucherTypeId = c.Int(),
                        Amount = c.String(nullable: false, maxLength: 11),
                        Debtor = c.String(maxLength: 70),
                        Creditor = c.String(maxLength: 70),
                        PeriodId = c.Int(),
                        Status = c.Int(),
                        Code = c.String(maxLength: 9),
                        CreatedBy = c.String(maxLength: 15),
                        RevisedBy = c.String(maxLength: 15),
                        SGL = c.String(maxLength: 70),
                        Particulars = c.String(maxLength: 140),
                        Effect = c.Decimal(precision: 18, scale: 2),
                        DCAmount = c.Decimal(precision: 18, scale: 2),
                        Post = c.Boolean(nullable: false),
                        Cheque = c.String(maxLength: 34),
                        Balance = c.Decimal(precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.TrxId)
                .Index(t => t.BranchId)
                .Index(t => t.YearId)
                .Index(t => t.PeriodId)
                .Index(t => t.VoucherTypeId);
            
            // Each branch is only an identity Id and a required name of up to 150 characters.
            CreateTable(
                "dbo.Branches",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.Id);
            
            // Years have the same shape as branches.
            CreateTable(
                "dbo.Years",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.Id);
            
            // YearId is required and indexed. Closed may be null, but Process and Lock must always
            // hold a value. DateFrom and DateTo are both nullable, so a period can exist without a
            // date range.
            CreateTable(
                "dbo.Periods",
                c => new
                    {
                        PeriodId = c.Int(nullable: false, identity: true),
                        YearId = c.Int(nullable: false),
                        Closed = c.Int(),
                        SetAsDefault = c.Boolean(nullable: false),
                        Process = c.Int(nullable: false),
                        Lock = c.Int(nullable: false),
                        Amount = c.Decimal(nullable: false, precision: 18, scale: 2),
                        DateFrom = c.DateTime(),
                        DateTo = c.DateTime(),
                        ProcessDate = c.DateTime(),
                        Description = c.String(maxLength: 35),
                        PeriodName = c.String(nullable: false, maxLength: 35),
                        Status = c.String(maxLength: 140),
                        PeriodNo = c.Int(),
                        MonthNo = c.Int(),
                        QuarterNo = c.Int(),
                    })
                .PrimaryKey(t => t.PeriodId)
                .Index(t => t.YearId);
            
            // VoucherTypeName allows only 4 characters and Abbreviation only 2, so longer values
            // will be rejected by the column limits.
            CreateTable(
                "dbo.VoucherTypes",
                c => new
                    {
                        VoucherTypeId = c.Int(nullable: false, identity: true),
                        VoucherTypeName = c.String(nullable: false, maxLength: 4),
                        Abbreviation = c.String(maxLength: 2),
                        Description = c.String(nullable: false, maxLength: 400),
                    })
                .PrimaryKey(t => t.VoucherTypeId);
            
        }
        
        /// <summary>
        /// DropIndex gets the table and its column list, and from them EF derives the same default
        /// index name that Up produced. The index is only found if those columns match what Up
        /// indexed.
        /// </summary>
        public override void Down()
        {
            DropIndex("dbo.Periods", new[] { "YearId" });
            DropIndex("dbo.Trx", new[] { "VoucherTypeId" });
            DropIndex("dbo.Trx", new[] { "PeriodId" });
            DropIndex("dbo.Trx", new[] { "YearId" });
            DropIndex("dbo.Trx", new[] { "BranchId" });
            DropTable("dbo.VoucherTypes");
            DropTable("dbo.Years");
            DropTable("dbo.Periods");
            DropTable("dbo.Branches");
            DropTable("dbo.Trx");
        }
    }
}
