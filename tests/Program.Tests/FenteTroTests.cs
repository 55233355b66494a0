using System.ComponentModel;
using System.Data;
using System.Data.Common;
using EldaVio;
using FenteTro.BackEndService;
using FenteTro.Common.Const;
using FenteTro.DAO;
using FenteTro.Util;
using Google.Protobuf;
using Grpc.Core;
using LanvoRix;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;
using Npgsql;
using NpgsqlTypes;
using Oracle.ManagedDataAccess.Client;
using Tibero.DataAccess.Client;

namespace Program.Tests;

public class FenteTroTests
{
    public enum MeterKind { None = 0, Water = 1, Gas = 2 }

    public class MeterRow
    {
        [Column("METER_ID")] public int Id { get; set; }
        [Column("METER_NM")] public string Name { get; set; }
        [Column("USE_YN")] public bool IsUse { get; set; }
        [Column("KIND")] public MeterKind Kind { get; set; }
        [Column("READ_VAL")] public double? ReadValue { get; set; }
        [Column("RAW")] public byte[] Raw { get; set; }
        public int ColumnCount { get; set; }
        public int RowNumber { get; set; }
    }

    private static MeterRow Row => new() { Id = 7, Name = "O'Hara", IsUse = true, Kind = MeterKind.Gas, ReadValue = null, Raw = null };

    /// <summary>Columns that the SQL builders and parameter makers take from MeterRow (not the read-only counters).</summary>
    private static readonly List<string> Counters = ["ColumnCount", "RowNumber"];

    /// <summary>
    /// The connection to the PostgreSQL server that .ci/run starts (see FenteTro's part in the README);
    /// the tests that read and write a database fail when it is not set.
    /// </summary>
    private static NpgsqlConnection OpenPg()
    {
        var cs = Environment.GetEnvironmentVariable("PROGRAM_TEST_PG");
        Assert.False(string.IsNullOrWhiteSpace(cs), "PROGRAM_TEST_PG is not set: .ci/run starts PostgreSQL and sets it");
        var conn = new NpgsqlConnection(cs);
        conn.Open();
        return conn;
    }

    private static void Exec(DbConnection conn, string sql)
    {
        using var cmd = DAOHelper.CreateCommand(conn);
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    // ───────────── DatabaseUtil: parameters per database type ─────────────

    /// <summary>
    /// Each database type gets its own provider's parameter, named after the Column attribute, with
    /// the bool on a YN column bound as "Y" and a null as DBNull. (Enums: see the next test; ODP.NET
    /// takes no enum value, so an enum property is left out here.)
    /// </summary>
    [Theory]
    [InlineData("SqlServer", typeof(SqlParameter))]
    [InlineData("Tibero", typeof(TiberoParameter))]
    [InlineData("oracle", typeof(OracleParameter))]
    [InlineData("Postgresql", typeof(NpgsqlParameter))]
    public void ToDbParametersMakesTheProvidersParameterPerColumn(string databaseType, Type parameterType)
    {
        var ps = DatabaseUtil.ToDbParameters(Row, databaseType, columnList: [.. Counters, "KIND"]);

        Assert.All(ps, p => Assert.IsType(parameterType, p));
        Assert.Equal(["METER_ID", "METER_NM", "USE_YN", "READ_VAL", "RAW"], ps.Select(p => p.ParameterName));
        // ODP.NET hands a DBNull given to its constructor back as null; both bind as NULL.
        Assert.Equal([7, "O'Hara", "Y", DBNull.Value, DBNull.Value], ps.Select(p => p.Value ?? DBNull.Value));
    }

    /// <summary>
    /// A byte array is bound with the provider's binary type on SQL Server and Oracle, so that a null
    /// still goes as binary; PostgreSQL binds an enum as its integer value.
    /// </summary>
    [Fact]
    public void ToDbParametersTypesByteArraysAndPostgresqlEnums()
    {
        var raw = new List<string> { "RAW" };
        var withBytes = new MeterRow { Raw = [1, 2] };

        var ms = Assert.IsType<SqlParameter>(Assert.Single(DatabaseUtil.ToDbParameters(Row, "SqlServer", columnList: raw, contains: true)));
        var ora = Assert.IsType<OracleParameter>(Assert.Single(DatabaseUtil.ToDbParameters(withBytes, "Oracle", columnList: raw, contains: true)));
        var kind = Assert.IsType<NpgsqlParameter>(Assert.Single(DatabaseUtil.ToDbParameters(Row, "Postgresql", columnList: ["KIND"], contains: true)));

        Assert.Equal((SqlDbType.VarBinary, (object)DBNull.Value), (ms.SqlDbType, ms.Value));
        Assert.Equal(OracleDbType.Blob, ora.OracleDbType);
        Assert.Equal(new byte[] { 1, 2 }, ora.Value);
        Assert.Equal((NpgsqlDbType.Integer, (object)2), (kind.NpgsqlDbType, kind.Value));
    }

    /// <summary>
    /// The bind marker is ":" for Oracle and Tibero and "@" otherwise; ToSql and ToWhere write the same
    /// marker the parameters are bound under.
    /// </summary>
    [Theory]
    [InlineData("Oracle", ":")]
    [InlineData("TIBERO", ":")]
    [InlineData("Postgresql", "@")]
    public void SqlTextUsesTheBindMarkerOfTheDatabaseType(string databaseType, string marker)
    {
        var nl = Environment.NewLine;
        var cols = new List<string> { "METER_ID", "METER_NM" };

        Assert.Equal($"{marker}METER_ID{nl},{marker}METER_NM{nl}", DatabaseUtil.ToSql<MeterRow>(databaseType, ColumnMappingType.ParamName, columnList: cols, contains: true));
        Assert.Equal($"METER_ID={marker}METER_ID{nl},METER_NM={marker}METER_NM{nl}", DatabaseUtil.ToSql<MeterRow>(databaseType, ColumnMappingType.ColumnAndParamName, columnList: cols, contains: true));
        var ps = DatabaseUtil.ToDbParameters(Row, databaseType, columnList: cols, contains: true);
        Assert.Equal($" and a.METER_ID={marker}METER_ID and a.METER_NM={marker}METER_NM", DatabaseUtil.ToWhere(ps, "a", databaseType));
    }

    /// <summary>
    /// columnList with contains=false leaves the listed columns out; with contains=true it keeps only
    /// those. The value list lines up with the column list and doubles quotes; numbers are written
    /// unquoted in invariant form and a bool on a YN column as quoted 'Y'/'N'.
    /// </summary>
    [Fact]
    public void ColumnAndValueListsFollowTheSameColumnSelection()
    {
        var only = new List<string> { "METER_ID", "METER_NM" };

        Assert.Equal("METER_ID,METER_NM", DatabaseUtil.ToSql<MeterRow>("Oracle", ColumnMappingType.ColumnName, columnList: only, contains: true).ReplaceLineEndings(""));
        Assert.Equal("3,'O''Hara'", DatabaseUtil.ToDbValues(new MeterRow { Id = 3, Name = "O'Hara" }, "Oracle", columnList: only, contains: true));
        Assert.Equal("'Y',2,12.25", DatabaseUtil.ToDbValues(new MeterRow { IsUse = true, Kind = MeterKind.Gas, ReadValue = 12.25 }, "Oracle", columnList: ["USE_YN", "KIND", "READ_VAL"], contains: true));
        Assert.Equal("t.USE_YN,t.KIND", DatabaseUtil.ToSql<MeterRow>("Oracle", ColumnMappingType.ColumnName, columnList: [.. only, .. Counters, "READ_VAL", "RAW"], srcAlias: "t").ReplaceLineEndings(""));
        Assert.Equal("a.X=b.X and a.Y=b.Y", DatabaseUtil.ToWhere(["X", "Y"], "a", "b"));
        Assert.Equal("", DatabaseUtil.ToWhere(["X", "Y"], "a", ["X"], "b"));
    }

    /// <summary>
    /// The bulk-load table stores a bool on a YN column as "Y"/"N" in a string column, and a value
    /// that is not a bool there as DBNull; nullable properties get their underlying column type.
    /// </summary>
    [Fact]
    public void ToDataTableWritesYnColumnsAsText()
    {
        var table = DatabaseUtil.ToDataTable(new List<MeterRow> { Row, new() { Id = 8, IsUse = false, ReadValue = 1.5 } }, byPassColumnList: ["RAW"]);

        Assert.Equal(typeof(string), table.Columns["USE_YN"].DataType);
        Assert.Equal(typeof(double), table.Columns["READ_VAL"].DataType);
        Assert.Null(table.Columns["RAW"]);
        Assert.Equal(new object[] { "Y", "N" }, table.Rows.Cast<DataRow>().Select(r => r["USE_YN"]));
        Assert.Equal(DBNull.Value, table.Rows[0]["READ_VAL"]);
        Assert.Equal(1.5, table.Rows[1]["READ_VAL"]);
        Assert.Equal(["METER_ID", "METER_NM", "USE_YN"], DatabaseUtil.SetColumnMapping(table).Take(3).Select(m => m.SourceColumn));
        Assert.Equal(DBNull.Value, DatabaseUtil.ToDataTable(new List<YnText> { new() { Flag = "maybe" } }).Rows[0]["FLAG_YN"]);
    }

    public class YnText { [Column("FLAG_YN")] public string Flag { get; set; } }

    /// <summary>
    /// Database values become property values: "Y"/"TRUE" are true and any other text false, an enum
    /// comes from its name or number or a decimal, a decimal becomes a double (or a byte).
    /// </summary>
    public static TheoryData<object, Type, object> DatabaseValues() => new()
    {
        { "y", typeof(bool), true },
        { "TRUE", typeof(bool), true },
        { "1", typeof(bool), false },
        { "Gas", typeof(MeterKind), MeterKind.Gas },
        { 2m, typeof(MeterKind), 2 },
        { "31", typeof(DataPeriodType), DataPeriodType.Day },
        { 2.5m, typeof(double?), 2.5 },
        { 5m, typeof(byte), (byte)5 },
        { "12", typeof(int), 12 },
        { "x", typeof(int), "x" },
    };

    [Theory]
    [MemberData(nameof(DatabaseValues))]
    public void ChangeTypeConvertsDatabaseValues(object value, Type target, object expected)
    {
        Assert.Equal(expected, DatabaseUtil.ChangeType(value, target));
    }

    // ───────────── DatabaseUtil / DAOHelper against PostgreSQL ─────────────

    /// <summary>
    /// A row written with the SQL and parameters DatabaseUtil builds for PostgreSQL reads back whole
    /// through ReadAllData: YN text back to bool, the integer back to the enum, numeric to double,
    /// nulls left at their defaults, with the mapped column count and a zero-based row number.
    /// </summary>
    [Fact]
    public void RowsWrittenWithItsParametersReadBackThroughReadAllData()
    {
        using var conn = OpenPg();
        Exec(conn, "create temp table meter (meter_id int, meter_nm varchar(50), use_yn char(1), kind int, read_val numeric(10,3), raw bytea)");
        var rows = new[] { Row, new MeterRow { Id = 8, Name = null, IsUse = false, Kind = MeterKind.Water, ReadValue = 12.25, Raw = [1, 2, 3] } };
        foreach (var row in rows)
        {
            using var insert = DAOHelper.CreateCommand(conn);
            insert.CommandText = $"insert into meter ({DatabaseUtil.ToSql<MeterRow>("Postgresql", ColumnMappingType.ColumnName, columnList: Counters)}) " +
                                 $"values ({DatabaseUtil.ToSql<MeterRow>("Postgresql", ColumnMappingType.ParamName, columnList: Counters)})";
            insert.Parameters.AddRange(DatabaseUtil.ToDbParameters(row, "Postgresql", columnList: Counters).ToArray());
            Assert.Equal(3600, insert.CommandTimeout);
            Assert.Equal(1, insert.ExecuteNonQuery());
        }

        using var select = DAOHelper.CreateCommand(conn);
        select.CommandText = "select * from meter order by meter_id";
        using var reader = select.ExecuteReader();
        var read = DatabaseUtil.ReadAllData<MeterRow>(reader);

        Assert.Equal(2, read.Count);
        Assert.Equal((7, "O'Hara", true, MeterKind.Gas, (double?)null), (read[0].Id, read[0].Name, read[0].IsUse, read[0].Kind, read[0].ReadValue));
        Assert.Equal((8, (string)null, false, MeterKind.Water, (double?)12.25), (read[1].Id, read[1].Name, read[1].IsUse, read[1].Kind, read[1].ReadValue));
        Assert.Null(read[0].Raw);
        Assert.Equal(new byte[] { 1, 2, 3 }, read[1].Raw);
        Assert.Equal([6, 6], read.Select(r => r.ColumnCount));
        Assert.Equal([0, 1], read.Select(r => r.RowNumber));
    }

    /// <summary>
    /// ReadData maps the current row only; with an ordinal offset the Column attribute finds a later
    /// column of the same name (a join's second table), and only the columns found are counted.
    /// </summary>
    [Fact]
    public void ReadDataTakesTheLaterDuplicateColumnFromTheOffset()
    {
        using var conn = OpenPg();
        using var cmd = DAOHelper.CreateCommand(conn);
        cmd.CommandText = "select 1 as \"METER_ID\", 'first' as \"METER_NM\", 2 as \"METER_ID\", 'second' as \"METER_NM\"";
        using var reader = cmd.ExecuteReader();
        Assert.True(reader.Read());

        var first = DatabaseUtil.ReadData<MeterRow>(reader);
        var second = DatabaseUtil.ReadData<MeterRow>(reader, 2);

        Assert.Equal((1, "first", 2), (first.Id, first.Name, first.ColumnCount));
        Assert.Equal((2, "second", 2), (second.Id, second.Name, second.ColumnCount));
    }

    /// <summary>
    /// DAOHelper's by-name readers treat a missing column like a null one: null for the nullable
    /// readers, 0 and DateTime.MinValue for the others, and -1 as the ordinal.
    /// </summary>
    [Fact]
    public void DaoHelperReadsMissingAndNullColumnsAsDefaults()
    {
        using var conn = OpenPg();
        using var cmd = DAOHelper.CreateCommand(conn);
        cmd.CommandText = "select 5 as n, 'x' as s, null::int as nn, null::timestamp as d, timestamp '2024-03-05 14:07:09' as dt, 1.5::float8 as f";
        using var reader = cmd.ExecuteReader();
        Assert.True(reader.Read());

        Assert.Equal((5, 5, "x", 1.5, new DateTime(2024, 3, 5, 14, 7, 9)), (DAOHelper.GetInt(reader, "n"), DAOHelper.GetInt32(reader, "n"), DAOHelper.GetString(reader, "s"), DAOHelper.GetDouble(reader, "f"), DAOHelper.GetDateTime(reader, "dt")));
        Assert.Equal(((int?)null, 0, (string)null, DateTime.MinValue, -1), (DAOHelper.GetInt(reader, "nn"), DAOHelper.GetInt32(reader, "missing"), DAOHelper.GetString(reader, "missing"), DAOHelper.GetDateTime(reader, "d"), DAOHelper.GetOrdinal(reader, "missing")));
        Assert.True(DAOHelper.IsDBNull(reader, "missing"));
        Assert.True(DAOHelper.IsDBNull(reader, "nn"));
        Assert.False(DAOHelper.IsDBNull(reader, "n"));
        Assert.Equal(DBNull.Value, ((object)null).SetValue());
    }

    // ───────────── DAOResult / SetResponseDB ─────────────

    /// <summary>
    /// A DAO call is logged once: Finish again does not log again; an error makes it a failure
    /// logged as an error with its message, and a list's item count goes into the line.
    /// </summary>
    [Fact]
    public void DaoResultLogsOnceAndReportsFailure()
    {
        var ok = new ListLogger(LogLevel.Information);
        var fine = new DAOResult<List<int>>(ok).Finish([1, 2, 3]).Finish();
        var bad = new ListLogger(LogLevel.Information);
        var failed = new DAOResult<List<int>>(bad) { Error = new InvalidOperationException("db down") }.Finish();

        var (level, text) = Assert.Single(ok.Entries);
        Assert.Equal(LogLevel.Information, level);
        Assert.Contains(",cnt=3", text);
        Assert.Equal(DAOStatus.Success, fine.DAOStatus);
        Assert.Equal(DAOStatus.Fail, failed.DAOStatus);
        Assert.Equal(LogLevel.Error, Assert.Single(bad.Entries).Level);
        Assert.Contains("DAOStatus(Fail),Message(db down)", bad.Entries[0].Text);
    }

    /// <summary>A positive row count is a success; items are kept only when the request asks for them.</summary>
    [Theory]
    [InlineData(false, 0, 0)]
    [InlineData(true, 2, 1)]
    public void SetResponseCountsRowsAndKeepsItemsOnRequest(bool containsData, int keptOk, int keptFail)
    {
        var request = new SetRequestDB<string>(SetType.NONE, ["a", "b", "c"], containsData: containsData);
        var response = new SetResponseDB<string>();

        response.Add(1, "a", request);
        response.Add(3, "b", request);
        response.Add(0, "c", request);

        Assert.Equal((2, 1), (response.SuccessCount, response.FailCount));
        Assert.Equal((keptOk, keptFail), (response.SuccessList.Count, response.FailList.Count));
    }

    // ───────────── StreamInfo / StreamPool ─────────────

    /// <summary>A request stream whose writes wait until the test lets them finish.</summary>
    private sealed class GatedWriter : IClientStreamWriter<DataMessage>
    {
        public readonly List<DataMessage> Written = [];
        public TaskCompletionSource Gate = new(TaskCreationOptions.RunContinuationsAsynchronously);
        public int InFlight, MaxInFlight, Completed;
        public bool FailWrites;
        public WriteOptions WriteOptions { get; set; }

        public async Task WriteAsync(DataMessage message)
        {
            var now = Interlocked.Increment(ref InFlight);
            MaxInFlight = Math.Max(MaxInFlight, now);
            try
            {
                await Gate.Task;
                if (FailWrites) throw new RpcException(new Status(StatusCode.Unavailable, "gone"));
                lock (Written) Written.Add(message);
            }
            finally { Interlocked.Decrement(ref InFlight); }
        }

        public Task CompleteAsync()
        {
            Completed++;
            return FailWrites ? Task.FromException(new RpcException(Status.DefaultCancelled)) : Task.CompletedTask;
        }
    }

    private static StreamInfo NewStream(GatedWriter writer, System.Action onDispose = null) => new()
    {
        Stream = new AsyncDuplexStreamingCall<DataMessage, DataMessage>(writer, null, Task.FromResult(new Metadata()), () => Status.DefaultSuccess, () => new Metadata(), onDispose ?? (() => { })),
        IsRunning = true,
    };

    /// <summary>
    /// Two senders on one stream write one after the other: the second waits for the first's write to
    /// finish, and both messages arrive whole and in order.
    /// </summary>
    [Fact]
    public async Task SendAsyncLetsOneWriterAtATimeOnAStream()
    {
        var writer = new GatedWriter();
        var stream = NewStream(writer);
        var m1 = new DataMessage { SndCommKey = "1" };
        var m2 = new DataMessage { SndCommKey = "2" };

        var first = stream.SendAsync(m1);
        var second = stream.SendAsync(m2);
        await Task.Delay(200);
        Assert.Equal(1, writer.InFlight);
        writer.Gate.SetResult();

        Assert.Equal(new[] { true, true }, await Task.WhenAll(first, second));
        Assert.Equal(1, writer.MaxInFlight);
        Assert.Equal([m1, m2], writer.Written);
    }

    /// <summary>
    /// A sender that cannot get the stream within its wait (asked wait less 5 s, at least 0) gets
    /// false and writes nothing; a failed write gives its error and frees the stream for the next.
    /// </summary>
    [Fact]
    public async Task SendAsyncGivesUpWhenBusyAndFreesTheStreamAfterAFailedWrite()
    {
        var writer = new GatedWriter { FailWrites = true };
        var stream = NewStream(writer);

        var holder = stream.SendAsync(new DataMessage());
        Assert.False(await stream.SendAsync(new DataMessage(), lockWaitSec: 5));
        writer.Gate.SetResult();
        await Assert.ThrowsAsync<RpcException>(() => holder);

        writer.FailWrites = false;
        Assert.True(await stream.SendAsync(new DataMessage { SndCommKey = "after" }, lockWaitSec: 0));
        Assert.Equal("after", Assert.Single(writer.Written).SndCommKey);
    }

    /// <summary>
    /// Disposing one stream completes and disposes its call and takes it out of the pool even when
    /// completing fails; disposing the pool cancels its token and closes every stream left.
    /// </summary>
    [Fact]
    public void StreamPoolClosesAndDropsItsStreams()
    {
        var pool = new StreamPool();
        int disposed = 0;
        var broken = new GatedWriter { FailWrites = true };
        var w2 = new GatedWriter();
        var w3 = new GatedWriter();
        var s1 = NewStream(broken, () => disposed++);
        var s2 = NewStream(w2, () => disposed++);
        var s3 = NewStream(w3, () => disposed++);
        pool.SetAll([s1, s2]);
        pool.AddAll([s3]);

        pool.Dispose(s1);
        Assert.Equal([s2, s3], pool.GetAll());
        Assert.Equal((1, 1), (broken.Completed, disposed));

        var token = pool.GetToken();
        pool.Dispose();
        Assert.True(token.IsCancellationRequested);
        Assert.Empty(pool.GetAll());
        Assert.Equal((1, 1, 3), (w2.Completed, w3.Completed, disposed));
    }

    /// <summary>Reset cancels the token the running work holds and hands out a fresh one.</summary>
    [Fact]
    public void StreamPoolResetGivesANewToken()
    {
        var pool = new StreamPool();
        var old = pool.GetToken();

        pool.Reset();

        Assert.True(old.IsCancellationRequested);
        Assert.False(pool.GetToken().IsCancellationRequested);
    }

    // ───────────── ServiceResult ─────────────

    private sealed class ListLogger(LogLevel minLevel) : ILogger
    {
        public readonly List<(LogLevel Level, string Text)> Entries = [];
        public IDisposable BeginScope<TState>(TState state) where TState : notnull => null;
        public bool IsEnabled(LogLevel logLevel) => logLevel >= minLevel;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            => Entries.Add((logLevel, formatter(state, exception)));
    }

    private static DataMessage Request(EldaVio.Action action, string content = "meter-42") => new()
    {
        Action = action,
        DataType = DataType.Json,
        DataContent = ByteString.CopyFrom(SerializeUtil<List<string>>.SerializeBytes([content], DataType.Json)),
    };

    /// <summary>
    /// A service call records its request, its response and the result: Finish(response) keeps the
    /// response, the time taken and logs the response's result code once.
    /// </summary>
    [Fact]
    public void ServiceResultRecordsRequestResponseAndResult()
    {
        var logger = new ListLogger(LogLevel.Information);
        var request = Request(EldaVio.Action.PortalServiceCommonSendBizKakaoMessage);
        var response = new DataMessage { ResultCode = EldaVio.ResultCode.SuccessPartial, ResultErrorMessage = "partly saved" };

        var result = new ServiceResult(logger, request).Finish(response);

        Assert.Same(request, result.RequestData);
        Assert.Same(response, result.ResponseData);
        Assert.Equal(ServiceStatus.Success, result.ServiceStatus);
        Assert.True(result.EndDate >= result.StartDate);
        var (level, text) = Assert.Single(logger.Entries);
        Assert.Equal(LogLevel.Information, level);
        Assert.StartsWith("ServiceResult:ServiceStatus:Success, Message:, ResponseData:SuccessPartial / NoneResultErrorCode / partly saved", text);
    }

    /// <summary>
    /// The request's text is logged in full at Debug or Trace, for a Mobile action, or whenever the
    /// call failed (then with the exception); otherwise only its size. The response's text only on
    /// failure.
    /// </summary>
    [Theory]
    [InlineData(LogLevel.Information, false, false, false)]
    [InlineData(LogLevel.Debug, false, false, true)]
    [InlineData(LogLevel.Information, true, false, true)]
    [InlineData(LogLevel.Error, false, true, true)]
    public void ServiceResultLogsContentByLevelActionAndError(LogLevel level, bool mobile, bool failed, bool fullRequest)
    {
        var logger = new ListLogger(level);
        var request = Request(mobile ? EldaVio.Action.SmartMeteringMobileCommonGetRmUnitInfoList : EldaVio.Action.PortalServiceCommonSendBizKakaoMessage);
        var result = new ServiceResult(logger, request);
        if (failed) result.Error = new TimeoutException("no answer");

        var response = Request(EldaVio.Action.PortalServiceCommonSendBizKakaoMessage, "reply-7");
        var text = result.Finish(response).GetContentString();

        Assert.Equal(fullRequest, text.Contains("\"meter-42\""));
        Assert.Equal(!fullRequest, text.Contains($"RequestContent size:{request.DataContent.Length}bytes"));
        Assert.Equal(failed, text.Contains("\"reply-7\""));
        Assert.Equal(!failed, text.Contains($"ResponseContent size:{response.DataContent.Length}bytes"));
        Assert.Equal(failed, text.Contains("ExceptionDetail : System.TimeoutException: no answer"));
        Assert.Equal(failed ? ServiceStatus.Fail : ServiceStatus.Success, result.ServiceStatus);
    }
}
