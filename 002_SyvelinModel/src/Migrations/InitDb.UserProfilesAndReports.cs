/*
 * Defines the schema steps of an Entity Framework code-first migration: Up creates five separate
 * tables, for user profiles, member accounts, item definitions, item-to-role pairs and dated money
 * reports, and Down drops the same five. Each table's only primary key is an int identity column,
 * and no foreign keys or indexes are declared, so SuperId, AcctInfoId and ItemCode point to other
 * rows only by value. Down undoes exactly what Up creates.
 */
using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
namespace Syvelin.Model.Migrations
{
    /// <summary>
    ///    Inits the database.
    /// </summary>
    public sealed partial class InitDb : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Queues CreateTable operations that the migrations runner turns into SQL. Each
        /// anonymous-type property name becomes a column name. Any column built without nullable:
        /// false accepts NULL.
        /// </summary>
        public override void Up()
        {
            // The four Is* flags are NOT NULL, so every insert must give each one an explicit true
            // or false. SuperId is a required plain int with no constraint on it.
            CreateTable(
                "SyvelinUserProfileV2",
                t => new
                    {
                        UserId = t.Int(nullable: false, identity: true),
                        UserName = t.String(nullable: false, maxLength: 4),
                        UserStatus = t.String(maxLength: 2),
                        Password = t.String(nullable: false, maxLength: 50),
                        RoleIds = t.String(maxLength: 10),
                        RoleNames = t.String(maxLength: 255),
                        Description = t.String(maxLength: 1024),
                        IsAdmin = t.Boolean(nullable: false),
                        IsSysConfig = t.Boolean(nullable: false),
                        IsSupporter = t.Boolean(nullable: false),
                        IsAccounter = t.Boolean(nullable: false),
                        Remark = t.String(maxLength: 4000),
                        Extend = t.String(maxLength: 4000),
                        SuperId = t.Int(nullable: false),
                    })
                .PrimaryKey(t => t.UserId);

            // MemberLevel is the only optional column here.
            CreateTable(
                "SyvelinAccountV2",
                t => new
                    {
                        MemberId = t.Int(nullable: false, identity: true),
                        MemberStatus = t.String(nullable: false, maxLength: 2),
                        MemberName = t.String(nullable: false, maxLength: 150),
                        MemberLevel = t.String(maxLength: 512),
                        IsEnabled = t.Boolean(nullable: false),
                        IsVip = t.Boolean(nullable: false),
                        IsLocked = t.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.MemberId);

            // DataEntryType is nullable because t.Int() gets no nullable argument, while Clazz and
            // Enable are required ints.
            CreateTable(
                "SyvelinCjItemV2",
                t => new
                    {
                        Id = t.Int(nullable: false, identity: true),
                        Clazz = t.Int(nullable: false),
                        Description = t.String(nullable: false, maxLength: 34),
                        Enable = t.Int(nullable: false),
                        Code = t.String(nullable: false, maxLength: 11),
                        Name = t.String(nullable: false, maxLength: 70),
                        Unit = t.String(nullable: false, maxLength: 70),
                        Alias = t.String(maxLength: 70),
                        DataEntryRequired = t.Boolean(nullable: false),
                        DataEntryType = t.Int(),
                        DataEntryExtra = t.String(maxLength: 34),
                        SuperCode = t.String(maxLength: 9),
                        SuperName = t.String(maxLength: 15),
                        Path = t.String(maxLength: 15),
                        DataPrint = t.String(maxLength: 70),
                        Description2 = t.String(maxLength: 140),
                    })
                .PrimaryKey(t => t.Id);

            // Both code columns are nullable. Only Id is keyed, so the same ItemCode and RoleCode
            // pair can appear in several rows.
            CreateTable(
                "SyvelinSysItemRole",
                t => new
                    {
                        Id = t.Int(nullable: false, identity: true),
                        ItemCode = t.String(maxLength: 3),
                        RoleCode = t.String(maxLength: 32),
                    })
                .PrimaryKey(t => t.Id);
            
            // The four amounts use the SQL Server money store type instead of a default decimal
            // precision. They are all required, as is ReportDate.
            CreateTable(
                "SyvelinCjReportV2",
                t => new
                    {
                        Id = t.Int(nullable: false, identity: true),
                        AcctInfoId = t.Int(nullable: false),
                        ReportDate = t.DateTime(nullable: false),
                        ReportPrevious = t.Decimal(nullable: false, storeType: "money"),
                        ReportIncome = t.Decimal(nullable: false, storeType: "money"),
                        ReportExpend = t.Decimal(nullable: false, storeType: "money"),
                        ReportBalance = t.Decimal(nullable: false, storeType: "money"),
                        Remark = t.String(maxLength: 140),
                    })
                .PrimaryKey(t => t.Id);
        }
        
        /// <summary>
        /// Drops the tables in the reverse of the order Up created them, and their data is lost. No
        /// keys link the tables, so no constraint forces this order.
        /// </summary>
        public override void Down()
        {
            DropTable("SyvelinCjReportV2");
            DropTable("SyvelinSysItemRole");
            DropTable("SyvelinCjItemV2");
            DropTable("SyvelinAccountV2");
            DropTable("SyvelinUserProfileV2");
        }
    }
}
