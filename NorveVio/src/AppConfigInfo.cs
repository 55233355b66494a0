/*
 * Holds the application's settings on top of ConfigInfo: visibility flags, the last menu choices,
 * server addresses, column filter tables per server, and customer data kept both as objects and as
 * encrypted JSON strings. The constructor builds two default tables. One maps the display text of
 * each ServerCode to an ordered list of DataColumnItem. The other gives every
 * DataGridColumnFilterTarget the list stored for 인천, and ColumnFilterDict is then pointed at the
 * same dictionary as ColumnFilterDictIntact. Each customer property writes through to its matching
 * Encrypted string on set, and on get it prefers decrypting that string whenever the string is not
 * blank. The Intact dictionaries are marked JsonIgnore, so System.Text.Json reads and writes only
 * the other dictionaries and the encrypted strings.
 */
using System.Text.Json.Serialization;
using LanvoRix;

namespace NorveVio;

/// <summary>
/// Encrypt, Decrypt, JsonSerialize and JsonDeSerialize are not defined in this class and come from
/// the base type. Their formats and failure behaviour decide what the two customer properties below
/// can store and return.
/// </summary>
public class AppConfigInfo : ConfigInfo
{
    /// <summary>
    /// Starts true on every new instance. IsMiniViewVisible further down has no initializer and
    /// starts false, so the two visibility defaults differ.
    /// </summary>
    public bool IsChartAreaVisible { get; set; } = true;

    /// <summary>
    /// Builds defaults only for dictionaries that are still null, so the order of the two blocks
    /// matters. The first block makes sure ColumnFilterDictIntact exists before the second block
    /// writes server entries into it. The last line always runs, so ColumnFilterDict ends up as the
    /// same object as ColumnFilterDictIntact even when both null checks were skipped.
    /// </summary>
    public AppConfigInfo()
    {
        // 초기 셋팅
        if (ColumnFilterDictIntact is null)
        {
            // Created empty here. Every per-server entry is added inside the next block, which
            // tests a different property. If DataGridColumnFilteListDictIntact was already
            // non-null, this dictionary stays empty.
            ColumnFilterDictIntact = new Dictionary<string, List<DataColumnItem>>();
        }
        // All the per-server lists are added under this check, including the entries that go into
        // ColumnFilterDictIntact. As a result, the two default tables are either filled together
        // in one pass or not filled at all.
        if (DataGridColumnFilteListDictIntact is null)
        {
            // Keyed by the DataGridColumnFilterTarget enum values, not by text. It stays empty
            // until the loop at the end of this block gives every target the 인천 list.
            DataGridColumnFilteListDictIntact = new Dictionary<DataGridColumnFilterTarget, List<DataColumnItem>>();

            // A single list object, stored under the ALL, 테스트서버 and NONE keys below. Changing an
            // item through any one of those three keys changes what the other two return.
            var items = new List<DataColumnItem>();
            // Enum.GetValues returns every declared DataColumnType value, NONE included, ordered
            // by the underlying numeric values. The result is one item per value, each built with
            // both booleans false. Adding a member to DataColumnType lengthens this list on its
            // own, while the hand-written lists below have to be edited by hand.
            items.AddRange(
                Enum.GetValues<DataColumnType>()
                .Select(i => new DataColumnItem(i, false, false)));
            // Keys are the strings GetDisplayAttributeInfo returns for each ServerCode, not the
            // enum values themselves, and the same variable is reused for every key. If two
            // ServerCode values produced the same string, the later indexer assignment would
            // replace the earlier list without an error, because the indexer overwrites where Add
            // would throw.
            var key = ServerCode.ALL.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = items;
            key = ServerCode.테스트서버.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = items;
            // This NONE is a ServerCode member used only to build a key, separate from the
            // DataColumnType.NONE entries that fill the lists.
            key = ServerCode.NONE.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = items;

            // A hand-written list whose order is kept as written. Here the list starts with NONE,
            // 수용가번호 and another NONE before 고객번호. DataColumnType.NONE fills most slots in this
            // list and in the others. Each `new List` below is a separate object, shared only by
            // the keys assigned right after it.
            var filters = new List<DataColumnItem>
            {
                new DataColumnItem(DataColumnType.NONE, false, true),
                new DataColumnItem(DataColumnType.수용가번호, false, true),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.고객번호, true, false),
                new DataColumnItem(DataColumnType.수용가명, true, false),

                new DataColumnItem(DataColumnType.계량기번호, false, false),
                new DataColumnItem(DataColumnType.일련번호, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.계량기위치, false, false),

                new DataColumnItem(DataColumnType.시군구, false, false),
                new DataColumnItem(DataColumnType.시군구, false, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false)
            };
            // 인천 and 인천_외부 receive this same list instance. The loop at the end of the block also
            // hands it to every DataGridColumnFilterTarget, so this one list can be reached from
            // many dictionary slots.
            key = ServerCode.인천.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.인천_외부.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;

            // Assigning a new list to the variable leaves the list already stored for 인천
            // untouched, because the dictionary holds the earlier object and not the variable.
            // This list starts directly with 수용가번호, with no NONE entry before it.
            filters = new List<DataColumnItem>
            {
                new DataColumnItem(DataColumnType.수용가번호, false, true),

                new DataColumnItem(DataColumnType.고객번호, true, false),
                new DataColumnItem(DataColumnType.수용가명, true, false),

                new DataColumnItem(DataColumnType.계량기번호, false, false),
                new DataColumnItem(DataColumnType.일련번호, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.계량기위치, false, false),

                new DataColumnItem(DataColumnType.시군구, false, false),
                new DataColumnItem(DataColumnType.시군구, false, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false)
            };
            // 부천, 부천_외부 and 부천_운영 all share this one list object, so an edit made for one of these
            // keys shows under all three.
            key = ServerCode.부천.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.부천_외부.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.부천_운영.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;

            // Starts with a NONE entry and then 수용가번호, like the 인천 list. From 수용가번호 onward it
            // repeats the 부천 list entry for entry, but as a separate object.
            filters = new List<DataColumnItem>
            {
                new DataColumnItem(DataColumnType.NONE, false, true),
                new DataColumnItem(DataColumnType.수용가번호, false, true),

                new DataColumnItem(DataColumnType.고객번호, true, false),
                new DataColumnItem(DataColumnType.수용가명, true, false),

                new DataColumnItem(DataColumnType.계량기번호, false, false),
                new DataColumnItem(DataColumnType.일련번호, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.계량기위치, false, false),

                new DataColumnItem(DataColumnType.시군구, false, false),
                new DataColumnItem(DataColumnType.시군구, false, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false)
            };
            // 시흥 and 시흥_외부 share this list. Changes to the 부천 list do not reach it, even though
            // the contents match after the first entry.
            key = ServerCode.시흥.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.시흥_외부.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;

            // Starts with two NONE entries built with (false, true), where other lists put 수용가번호.
            // The 고양, 구리, 충주 and 안성 lists are written out with the same entries, yet each is its
            // own object.
            filters = new List<DataColumnItem>
            {
                new DataColumnItem(DataColumnType.NONE, false, true),
                new DataColumnItem(DataColumnType.NONE, false, true),

                new DataColumnItem(DataColumnType.고객번호, true, false),
                new DataColumnItem(DataColumnType.수용가명, true, false),

                new DataColumnItem(DataColumnType.계량기번호, false, false),
                new DataColumnItem(DataColumnType.일련번호, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.계량기위치, false, false),

                new DataColumnItem(DataColumnType.시군구, false, false),
                new DataColumnItem(DataColumnType.시군구, false, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false)
            };
            // 고양, 고양_외부 and 고양_DMZ share this list instance.
            key = ServerCode.고양.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.고양_외부.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.고양_DMZ.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;

            // Same entries as the 고양 list but a new object, so editing 구리's columns leaves 고양's as
            // they are.
            filters = new List<DataColumnItem>
            {
                new DataColumnItem(DataColumnType.NONE, false, true),
                new DataColumnItem(DataColumnType.NONE, false, true),

                new DataColumnItem(DataColumnType.고객번호, true, false),
                new DataColumnItem(DataColumnType.수용가명, true, false),

                new DataColumnItem(DataColumnType.계량기번호, false, false),
                new DataColumnItem(DataColumnType.일련번호, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.계량기위치, false, false),

                new DataColumnItem(DataColumnType.시군구, false, false),
                new DataColumnItem(DataColumnType.시군구, false, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false)
            };
            // 구리, 구리_외부 and 구리_DMZ point at this one list.
            key = ServerCode.구리.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.구리_외부.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.구리_DMZ.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;

            // Another separate copy of the 고양-style entries, used only by the two 충주 keys below.
            filters = new List<DataColumnItem>
            {
                new DataColumnItem(DataColumnType.NONE, false, true),
                new DataColumnItem(DataColumnType.NONE, false, true),

                new DataColumnItem(DataColumnType.고객번호, true, false),
                new DataColumnItem(DataColumnType.수용가명, true, false),

                new DataColumnItem(DataColumnType.계량기번호, false, false),
                new DataColumnItem(DataColumnType.일련번호, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.계량기위치, false, false),

                new DataColumnItem(DataColumnType.시군구, false, false),
                new DataColumnItem(DataColumnType.시군구, false, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false)
            };
            // 충주 and 충주_외부 share this list instance.
            key = ServerCode.충주.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.충주_외부.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;

            // Starts with 수용가번호 like the 부천 list. Its later entries follow the 인천 list, which
            // makes it the 인천 list with that list's first and third NONE entries left out.
            filters = new List<DataColumnItem>
            {
                new DataColumnItem(DataColumnType.수용가번호, false, true),

                new DataColumnItem(DataColumnType.고객번호, true, false),
                new DataColumnItem(DataColumnType.수용가명, true, false),

                new DataColumnItem(DataColumnType.계량기번호, false, false),
                new DataColumnItem(DataColumnType.일련번호, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.계량기위치, false, false),

                new DataColumnItem(DataColumnType.시군구, false, false),
                new DataColumnItem(DataColumnType.시군구, false, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false)
            };
            // 담양 and 담양_외부 share this list instance.
            key = ServerCode.담양.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.담양_외부.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;

            // A fourth separate copy of the 고양-style entries, assigned to the two 안성 keys below.
            filters = new List<DataColumnItem>
            {
                new DataColumnItem(DataColumnType.NONE, false, true),
                new DataColumnItem(DataColumnType.NONE, false, true),

                new DataColumnItem(DataColumnType.고객번호, true, false),
                new DataColumnItem(DataColumnType.수용가명, true, false),

                new DataColumnItem(DataColumnType.계량기번호, false, false),
                new DataColumnItem(DataColumnType.일련번호, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.계량기위치, false, false),

                new DataColumnItem(DataColumnType.시군구, false, false),
                new DataColumnItem(DataColumnType.시군구, false, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false)
            };
            // 안성 and 안성_외부 share this list object.
            key = ServerCode.안성.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.안성_외부.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;

            // Only this list and the next one contain 통신타입 (right after the two 시군구 entries) and
            // 정례일 (near the end). This list starts with 수용가번호.
            filters = new List<DataColumnItem>
            {
                new DataColumnItem(DataColumnType.수용가번호, false, true),

                new DataColumnItem(DataColumnType.고객번호, true, false),
                new DataColumnItem(DataColumnType.수용가명, true, false),

                new DataColumnItem(DataColumnType.계량기번호, false, false),
                new DataColumnItem(DataColumnType.일련번호, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.계량기위치, false, false),

                new DataColumnItem(DataColumnType.시군구, false, false),
                new DataColumnItem(DataColumnType.시군구, false, false),

                new DataColumnItem(DataColumnType.통신타입, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.정례일, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false)
            };
            // Only 시연 is given this list, so no other key shares it.
            key = ServerCode.시연.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;

            // Holds 통신타입 and 정례일 like the 시연 list, but starts with two NONE entries built with
            // (false, true) and differs from it in some of the later booleans.
            filters = new List<DataColumnItem>
            {
                new DataColumnItem(DataColumnType.NONE, false, true),
                new DataColumnItem(DataColumnType.NONE, false, true),

                new DataColumnItem(DataColumnType.고객번호, true, false),
                new DataColumnItem(DataColumnType.수용가명, true, false),

                new DataColumnItem(DataColumnType.계량기번호, false, false),
                new DataColumnItem(DataColumnType.일련번호, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.계량기위치, false, false),

                new DataColumnItem(DataColumnType.시군구, false, false),
                new DataColumnItem(DataColumnType.시군구, false, false),

                new DataColumnItem(DataColumnType.통신타입, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),

                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.정례일, false, false),
                new DataColumnItem(DataColumnType.NONE, true, false),
                new DataColumnItem(DataColumnType.NONE, true, false),

                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false),
                new DataColumnItem(DataColumnType.NONE, false, false)
            };
            // 개발서버 and 포팅서버 share this final list.
            key = ServerCode.개발서버.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;
            key = ServerCode.포팅서버.GetDisplayAttributeInfo();
            ColumnFilterDictIntact[key] = filters;

            // Must come after the 인천 entry was stored above, because the indexer read below throws
            // KeyNotFoundException for a missing key. The variable is reset here because it last
            // held the 포팅서버 key.
            key = ServerCode.인천.GetDisplayAttributeInfo();
            // Enum.GetValues covers every declared DataGridColumnFilterTarget value, so any new
            // target member is filled here without further edits.
            foreach (var item in Enum.GetValues<DataGridColumnFilterTarget>())
            {
                // Each target receives the very list stored under the 인천 key, not a copy. A change
                // made through any target also changes 인천, 인천_외부 and every other target. For
                // example, with three target values, five dictionary slots refer to one list.
                DataGridColumnFilteListDictIntact[item] = ColumnFilterDictIntact[key];
            }
        }
        // This is a reference assignment, so right after construction ColumnFilterDict and
        // ColumnFilterDictIntact are one dictionary. Adding or removing a key through either shows
        // in both until one of the properties is given another object. Because the Intact property
        // is JsonIgnore, a System.Text.Json load that sets ColumnFilterDict leaves the built
        // defaults in ColumnFilterDictIntact.
        ColumnFilterDict = ColumnFilterDictIntact;
    }

    #region 선택했었던 고객
    /// <summary>
    /// Backing value that the getter returns only while SelectedCustomerInfoEncrypted is blank.
    /// Otherwise every read overwrites it with the freshly decrypted result.
    /// </summary>
    private CustomerInfoViewModel? _selectedCustomerInfo;
    /// <summary>
    /// Keeps an object form and an encrypted JSON form of one customer. The setter pushes the
    /// object into the encrypted string, and the getter rebuilds the object from that string, so
    /// the encrypted string is the value that counts.
    /// </summary>
    public CustomerInfoViewModel? SelectedCustomerInfo
    {
        get
        {
            // IsNullOrWhiteSpace treats null, empty and all-space strings alike, so only a string
            // with some other character takes the decrypt path. After one set that produced a
            // non-blank encrypted string, every later read decrypts again instead of returning the
            // field.
            if (string.IsNullOrWhiteSpace(SelectedCustomerInfoEncrypted) == false)
            {
                // 암호화된 내용이 존재하면...
                var json = Decrypt(SelectedCustomerInfoEncrypted);
                // Logs a fixed label only; the decrypted JSON is not written to the log here.
                LogUtil.AddLog("_selectedCustomerInfo decrypted");

                // Decrypt and JsonDeSerialize run on every read, and their cost is paid each time.
                // Nothing here catches an exception from either call, so one reaches whoever reads
                // the property.
                _selectedCustomerInfo = JsonDeSerialize<CustomerInfoViewModel?>(json);

                return _selectedCustomerInfo;
            }
            else
            {
                // Reached when the encrypted string is null, empty or whitespace. The field may
                // still hold an object from an earlier set or from an earlier decrypted read.
                return _selectedCustomerInfo;
            }
        }
        // On every assignment, writes the field and then rebuilds the encrypted string from it. A
        // read right afterwards goes back through Decrypt rather than returning the assigned
        // object.
        set
        {
            // Unless CustomerInfoViewModel defines its own != operator, this compares references.
            // Either way, the serialization below runs on every set, even when the same object is
            // assigned again.
            if (_selectedCustomerInfo != value)
            {
                _selectedCustomerInfo = value;
            }

            // 클라이언트 화면 갱신을 위해 암호화된 것으로도 저장
            var json = JsonSerialize(_selectedCustomerInfo);
            // Logs a fixed label once the field has been turned into JSON.
            LogUtil.AddLog("_selectedCustomerInfo serialized");

            // A null assignment also passes through here: the null field is serialized and
            // encrypted. Later reads return the field only if that encrypted result is blank.
            SelectedCustomerInfoEncrypted = Encrypt(json);
            // Logs the label, a line break and the new encrypted value.
            LogUtil.AddLog($"SelectedCustomerInfoEncrypted{Environment.NewLine}{SelectedCustomerInfoEncrypted}");
        }
    }
    /// <summary>
    /// Public and not marked JsonIgnore, so this string is carried when the settings go through
    /// System.Text.Json. Assigning it directly, without going through the setter above, changes
    /// what SelectedCustomerInfo returns on its next read.
    /// </summary>
    public string? SelectedCustomerInfoEncrypted { get; set; }
    #endregion

    #region 고객정보 리스트
    /// <summary>
    /// Cached sequence, returned as is only while CustomerInfoListEncrypted is blank. Otherwise
    /// each read replaces it with the decrypted one.
    /// </summary>
    private IEnumerable<CustomerInfoViewModel>? _customerInfoList;
    /// <summary>
    /// Works the same way as SelectedCustomerInfo, but holds a whole sequence of customers in one
    /// encrypted JSON string instead of a single customer.
    /// </summary>
    public IEnumerable<CustomerInfoViewModel>? CustomerInfoList
    {
        get
        {
            // Any non-blank encrypted string wins over the cached field, including one assigned
            // straight to CustomerInfoListEncrypted.
            if (string.IsNullOrWhiteSpace(CustomerInfoListEncrypted) == false)
            {
                // 암호화된 내용이 존재하면...
                var json = Decrypt(CustomerInfoListEncrypted);
                // Logs a fixed label only, not the decrypted content.
                LogUtil.AddLog("_customerInfoList decrypted");

                // The returned sequence is whatever JsonDeSerialize builds from the JSON, not the
                // object the caller originally assigned. Decryption and parsing repeat on every
                // read.
                _customerInfoList = JsonDeSerialize<IEnumerable<CustomerInfoViewModel>?>(json);

                // Returns the freshly parsed sequence, which was also stored in the field just
                // before.
                return _customerInfoList;
            }
            else
            {
                // Blank encrypted string: falls back to the field, which is null until a set or a
                // decrypted read has filled it.
                return _customerInfoList;
            }
        }
        // Every set serializes the current field and encrypts it. Serializing the sequence to JSON
        // walks it now, so a lazily built query is captured as it stands at this moment, and later
        // reads return that snapshot.
        set
        {
            // The declared type is IEnumerable, which has no == or != operator of its own, so this
            // is a reference check. Assigning the same sequence object skips the field write but
            // still re-encrypts below, which picks up items that were changed in place in the
            // underlying collection.
            if (_customerInfoList != value)
            {
                _customerInfoList = value;
            }

            // 클라이언트 화면 갱신을 위해 암호화된 것으로도 저장
            var json = JsonSerialize(_customerInfoList);
            // Logs a fixed label after the sequence has been turned into JSON.
            LogUtil.AddLog("_customerInfoList serialized");

            // Overwrites the encrypted string on every set, so the next read decrypts exactly what
            // was just serialized.
            CustomerInfoListEncrypted = Encrypt(json);
            // Logs the label, a line break and the new encrypted value.
            LogUtil.AddLog($"CustomerInfoListEncrypted{Environment.NewLine}{CustomerInfoListEncrypted}");
        }
    }
    /// <summary>
    /// Serialized along with the other settings when System.Text.Json is used. Setting it directly
    /// bypasses the setter and decides what CustomerInfoList returns next.
    /// </summary>
    public string? CustomerInfoListEncrypted { get; set; }
    #endregion

    /// <summary>
    /// Plain stored values with no initializer, so a new instance holds default(MenuType) in both
    /// this property and the one below until they are assigned.
    /// </summary>
    public MenuType LastAccessTotalMenuType { get; set; }
    public MenuType LastAccessMenuType { get; set; }

    // 컬럼 명 + 줄바꿈 + 보이기/숨기기
    public Dictionary<DataGridColumnFilterTarget, List<DataColumnItem>>? DataGridColumnFilteListDict { get; set; }
    /// <summary>
    /// JsonIgnore means System.Text.Json neither writes nor reads this property. It keeps only what
    /// the constructor built, while the property above it is the one that takes part in saving and
    /// loading.
    /// </summary>
    [JsonIgnore]
    public Dictionary<DataGridColumnFilterTarget, List<DataColumnItem>>? DataGridColumnFilteListDictIntact { get; set; }

    // 해당서버 화면명, 조회항목들. 
    public Dictionary<string, List<DataColumnItem>>? ColumnFilterDict { get; set; }
    /// <summary>
    /// Also skipped by System.Text.Json, so a load that replaces ColumnFilterDict leaves these
    /// constructor-built defaults here unchanged.
    /// </summary>
    [JsonIgnore]
    public Dictionary<string, List<DataColumnItem>>? ColumnFilterDictIntact { get; set; }

    /// <summary>
    /// No initializer, so false on a new instance, unlike IsChartAreaVisible.
    /// </summary>
    public bool IsMiniViewVisible { get; set; }

    /// <summary>
    /// The server the client connects to, for the authentication (portal) and the site's main and
    /// geo servers; the local server stand-in unless the file says otherwise. Null: the addresses
    /// the code and the portal name.
    /// </summary>
    public string? ServerUrl { get; set; } = "http://127.0.0.1:5000";

    /// <summary>
    /// Base address of the update check ({base}/{AppName}/UpdateInfo.xml); the local server
    /// stand-in unless the file says otherwise. Null: the address the code names.
    /// </summary>
    public string? UpdateServerUrl { get; set; } = "http://127.0.0.1:5000/appUpdate";

    /// <summary>
    /// Returns the base type's ToString result unchanged, so any formatting comes from ConfigInfo.
    /// </summary>
    public override string ToString()
    {
        return base.ToString();
    }
}
