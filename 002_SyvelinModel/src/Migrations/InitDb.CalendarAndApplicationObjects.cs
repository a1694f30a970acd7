using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using Syvelin.Utilities;
using Syvelin.Utilities.Core;

namespace Syvelin.Model.Migrations
{
	/// <summary>
	/// collection of functions for database migration
	/// </summary>
	public sealed partial class InitDb : DbMigration, IMigrationMetadata
	{
		#region db management
		/// <summary>
		/// <para>Operation :: CreateTable( "CalendarDatabaseObject",
		///		Id = c.Int(false, true), 
		///		Version = c.Int(false), 
		///		NAME = c.String(false,32), 
		///		DETAIL = c.String(false,34), 
		///		CODE = c.String(false,11), 
		///		DECODE_TYPE = c.Int(false), 
		///		OBJECT_KIND = c.String(false,70), 
		///		OBJECT_TYPE = c.String(false,70), 
		///		OWNER = c.String(maxLength:27),
		///		BASE_VERSION = c.String(maxLength:10), 
		///		USER_VERSION = c.String(maxLength:16), 
		///		LAST_VERSION = c.String(maxLength:27), 
		///		LAST_REVISION = c.String(maxLength:4000), 
		///		ROOT_NODE = c.Boolean(false), 
		///		LEAF_NODE = c.Boolean(false), 
		///		CMT = c.String(maxLength:140) )</para>
		/// <para>Operation :: CreateTable( "ConfigurationEntry",
		///		Id = c.Int(false, true), 
		///		CONF_KEY = c.String(false,3), 
		///		CONF_SECTION = c.String(false,150), 
		///		CONF_VALUE = c.String(false,1) )</para>
		/// <para>Operation :: CreateTable( "DatabaseObject", c =>
		///		Id = c.Int(false, true), 
		///		Version = c.Int(false), 
		///		ENABLED = c.Boolean(false), 
		///		NAME = c.String(false,35), 
		///		DETAIL = c.String(false,35), 
		///		FULL_DESC = c.DateTime(false), 
		///		FULL_REP = c.DateTime(), 
		///		PARENT_ID = c.Int() )</para>
		/// <para>Operation :: CreateTable( "ExecutableObject", c =>
		///		Id = c.Int(false, true), 
		///		Version = c.Int(false), 
		///		DATABASE_ID = c.Int(), 
		///		STRING_ID = c.String(false,35) )</para>
		/// <para>Operation :: CreateTable( "ApplicationObject", c =>
		///		Id = c.Int(false, true), 
		///		Version = c.Int(false), 
		///		NAME = c.String(false,150) )</para>
		/// </summary>
		public override void Up()
		{
			// Each anonymous-type property name becomes the column name exactly as written.
			// Changing a name here changes the schema the model maps to. In c.String(false, n),
			// false makes the column not null and n is its maximum length. LAST_REVISION at 4000
			// sits at the SQL Server Compact nvarchar limit, so it cannot be widened without
			// changing its type. Version is an ordinary not-null int, not a rowversion, so the
			// database never updates it on its own.
			CreateTable(
					"CalendarDatabaseObject",
					c => new				// Build columns of new table
						{
							Id		= c.Int(false, true),		// not null autoincrement
							Version	= c.Int(false),				// not null
							NAME	= c.String(false,32),		// not null
							DETAIL	= c.String(false,34),		// not null
							CODE	= c.String(false,11),		// not null
							DECODE_TYPE = c.Int(false),			// not null
							OBJECT_KIND = c.String(false,70),	// not null
							OBJECT_TYPE = c.String(false,70),	// not null
							OWNER		= c.String(maxLength:27),
							BASE_VERSION	= c.String(maxLength:10),
							USER_VERSION	= c.String(maxLength:16),
							LAST_VERSION	= c.String(maxLength:27),
							LAST_REVISION	= c.String(maxLength:4000),
							ROOT_NODE		= c.Boolean(false),	// not null
							LEAF_NODE		= c.Boolean(false),	// not null
							CMT				= c.String(maxLength:140),
						})
						.PrimaryKey(t => t.Id);
			// CONF_VALUE holds at most one character and CONF_KEY at most three. Longer values
			// fail on insert instead of being truncated.
			CreateTable(
					"ConfigurationEntry",
					c => new
						{
							Id				= c.Int(false, true),		// not null autoincrement
							CONF_KEY		= c.String(false,3),		// not null
							CONF_SECTION	= c.String(false,150),		// not null
							CONF_VALUE		= c.String(false,1),		// not null
						})
						.PrimaryKey(t => t.Id);
			
			// PARENT_ID is a plain nullable int with no foreign key declared, so nothing stops it
			// pointing at a row that does not exist, and a null value is allowed.
			CreateTable(
					"DatabaseObject",
					c => new				// Build columns of new table
						{
							Id = c.Int(false, true),
							Version		= c.Int(false),
							ENABLED		= c.Boolean(false),
							NAME		= c.String(false,35),
							DETAIL		= c.String(false,35),
							FULL_DESC	= c.DateTime(false),
							FULL_REP	= c.DateTime(),
							PARENT_ID	= c.Int(),
						})
						.PrimaryKey(t => t.Id);
			// DATABASE_ID is likewise a plain nullable int with no foreign key. Because no table
			// here references another, the five CreateTable calls can run in any order.
			CreateTable(
					"ExecutableObject",
					c => new				// Build columns of new table
						{
							Id = c.Int(false, true),
							Version		= c.Int(false),
							DATABASE_ID		= c.Int(),
							STRING_ID		= c.String(false,35),		// not null
						})
						.PrimaryKey(t => t.Id);
			// Id is an identity column: the database assigns it starting from its seed, so inserts
			// must leave it unset.
			CreateTable(
					"ApplicationObject",
					c => new				// Build columns of new table
						{
							Id = c.Int(false, true),
							Version		= c.Int(false),
							NAME		= c.String(false,150),		// not null
						})
						.PrimaryKey(t => t.Id);
		}
		#endregion
	} // -- END INIT_DB CLASS -- //
}
