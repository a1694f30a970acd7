/*
 * Builds the initial Entity Framework schema by creating six independent tables (Member,
 * MemberGroup, OldDoorAccess, PaymentSource, Rate and Upc) in a single Up pass. Each table gets an
 * identity integer primary key and no foreign key, so the order of the CreateTable calls does not
 * matter. Down makes no schema changes.
 */
namespace Syvelin.Model.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class InitDb : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Each CreateTable call below maps the anonymous type's properties to columns. Omitting
        /// nullable: false leaves a column nullable, and maxLength sets the string column width.
        /// </summary>
        public override void Up()
        {
            // Member keeps only MemberCardNo, ActivationDate, DiamondColour, DiamondSize and
            // IsVisitor as required beyond the key. Every other column is optional. The Amount and
            // EntryPrice decimals use precision 18 and scale 2, so they hold at most 16 digits
            // before the point and 2 after, for example 1234.56.
            CreateTable(
                "dbo.Member",
                c => new
                    {
                        MemberId = c.Int(nullable: false, identity: true),
                        MemberCardNo = c.Int(nullable: false),
                        ActivationDate = c.DateTime(nullable: false),
                        DiamondColour = c.Int(nullable: false),
                        DiamondSize = c.String(nullable: false, maxLength: 35),
                        Class = c.Int(),
                        GroupId = c.Int(),
                        Name = c.String(maxLength: 34),
                        Category = c.String(maxLength: 11),
                        Qualification = c.String(maxLength: 70),
                        DateOfBirth = c.DateTime(),
                        MembershipNumber = c.String(maxLength: 70),
                        Active = c.Boolean(),
                        Title = c.String(maxLength: 9),
                        DiamondId = c.Int(),
                        Amount = c.Decimal(precision: 18, scale: 2),
                        RenewalDate = c.DateTime(),
                        WeekVisits = c.Int(),
                        MonthVisits = c.Int(),
                        CashVisits = c.Int(),
                        LastVisitDate = c.DateTime(),
                        MonthPauseDaySpan = c.Int(),
                        UnknownVisits = c.Int(),
                        MemberEntryType = c.String(maxLength: 140),
                        VisitorId = c.Int(),
                        HomeClubId = c.Int(),
                        VisitDate = c.DateTime(),
                        IsVisitor = c.Boolean(nullable: false),
                        EntryPrice = c.Decimal(precision: 18, scale: 2),
                        LatestLateEntry = c.DateTime(),
                        CaptureDateTime = c.DateTime(),
                    })
                .PrimaryKey(t => t.MemberId);
            
            // MemberGroup.VisitorId is a required string of at most 4 characters, while
            // Member.VisitorId is a nullable int. Member.GroupId is not linked to MemberGroupId by
            // any key declared here.
            CreateTable(
                "dbo.MemberGroup",
                c => new
                    {
                        MemberGroupId = c.Int(nullable: false, identity: true),
                        VisitorId = c.String(nullable: false, maxLength: 4),
                        Type = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.MemberGroupId);
            
            // OldDoorAccess keeps the event time twice: EventDateTime is a required string of up
            // to 100 characters and EventDate is a nullable DateTime. The database does not
            // enforce any agreement between the two. Processed, InCardFlag, ErrorFlag and Archived
            // are all required booleans.
            CreateTable(
                "dbo.OldDoorAccess",
                c => new
                    {
                        OldDoorAccessId = c.Int(nullable: false, identity: true),
                        Processed = c.Boolean(nullable: false),
                        Upc = c.String(nullable: false, maxLength: 20),
                        ManufactureCode = c.String(maxLength: 256),
                        ProductCode = c.String(nullable: false, maxLength: 256),
                        EventDateTime = c.String(nullable: false, maxLength: 100),
                        EventDate = c.DateTime(),
                        InCardFlag = c.Boolean(nullable: false),
                        ErrorFlag = c.Boolean(nullable: false),
                        Archived = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.OldDoorAccessId);
            
            // DisplayOrder is a required smallint, limited to -32768 through 32767.
            CreateTable(
                "dbo.PaymentSource",
                c => new
                    {
                        PaymentSourceId = c.Int(nullable: false, identity: true),
                        DisplayOrder = c.Short(nullable: false),
                        Description = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.PaymentSourceId);
            
            // CardType and UserType are required strings capped at 5 and 3 characters. Longer
            // values are rejected by the column width.
            CreateTable(
                "dbo.Rate",
                c => new
                    {
                        RateId = c.Int(nullable: false, identity: true),
                        CardType = c.String(nullable: false, maxLength: 5),
                        UserType = c.String(nullable: false, maxLength: 3),
                        Duration = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.RateId);
            
            // Category allows exactly one character at most, and IsActive must always be set.
            CreateTable(
                "dbo.Upc",
                c => new
                    {
                        UpcId = c.Int(nullable: false, identity: true),
                        IsActive = c.Boolean(nullable: false),
                        Category = c.String(nullable: false, maxLength: 1),
                        UpcCode = c.String(nullable: false, maxLength: 150),
                    })
                .PrimaryKey(t => t.UpcId);
        }
        
        /// <summary>
        /// Down is empty, so reverting this migration drops none of the six tables created in Up.
        /// </summary>
        public override void Down()
        {
            
        }
    }
}
