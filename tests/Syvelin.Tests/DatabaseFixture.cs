using System;
using System.IO;
using Syvelin.Business;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Syvelin.Tests
{
    /// <summary>
    /// Points "DataDirectory" at a new empty folder and creates the database there, as the program
    /// does on its first start. SyvelinDb.Instance is shared, so every test that uses it is in this
    /// collection.
    /// </summary>
    public class DatabaseFixture : IDisposable
    {
        public string Pasta { get; private set; }

        public DatabaseFixture()
        {
            Pasta = Path.Combine(Path.GetTempPath(), "syvelin-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Pasta);
            AppDomain.CurrentDomain.SetData("DataDirectory", Pasta);
            SyvelinDbHelper.Initialize();
        }

        public void Dispose()
        {
            try { Directory.Delete(Pasta, true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
