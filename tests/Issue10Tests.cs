using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Xunit;

namespace Tests
{
    public class Issue10Tests : IClassFixture<Site>
    {
        readonly Site site;
        public Issue10Tests(Site site) { this.site = site; }

        public static object Sql(Site site, string sql)
        {
            using (var c = new SqliteConnection("Data Source=" + site.DbPath))
            {
                c.Open();
                using (var cmd = c.CreateCommand()) { cmd.CommandText = sql; return cmd.ExecuteScalar(); }
            }
        }
    }
}
