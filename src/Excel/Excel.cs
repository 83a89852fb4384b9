/*
 * Two fixed lookup tables built in code, each a lazily created singleton. On first access to
 * instanse, a table allocates datas and fills it with rows in key order through the RowData init
 * factory. It then copies each column into its own list (col_1s, col_2s, ...). sheet0 has 100 rows
 * of two ints; sheet3 has 20 rows of an int key, a name, numbers held as one comma-separated
 * string, and an int.
 */
using System.Collections.Generic;

namespace Excel {
/// <summary>
/// Readers use datas by position: MainUI picks row level-1 and sends levels above 100 to row 99.
/// </summary>
public class sheet0 {
  // 类型: list<int>, 导出: c
  public List<int> col_1s;
  // 类型: list<int>, 导出: c
  public List<int> col_2s;
  /// <summary>
  /// Stays null until the first read of instanse and is never reset, so the table is built once per
  /// run.
  /// </summary>
  private static sheet0 _instanse;
  /// <summary>
  /// Lazy getter; all table access in the document goes through it.
  /// </summary>
  public static sheet0 instanse {
    get {
      // datas is assigned before start runs because start appends to it; in the reverse order the
      // first Add would throw a NullReferenceException.
      if(_instanse == null) {
        _instanse = new sheet0();
        _instanse.datas = new List<sheet0_RowData>();
        _instanse.start();
      }
      return _instanse;
    }
  }
	// Use this for initialization
  void start() {
    // Keys run from 1 to 100 in order, so the row with key k sits at index k-1, and col_2 rises
    // with every row.
    datas.Add(sheet0_RowData.init(1, 800));
    datas.Add(sheet0_RowData.init(2, 1031));
    datas.Add(sheet0_RowData.init(3, 1211));
    datas.Add(sheet0_RowData.init(4, 1781));
    datas.Add(sheet0_RowData.init(5, 3101));
    datas.Add(sheet0_RowData.init(6, 5651));
    datas.Add(sheet0_RowData.init(7, 10031));
    datas.Add(sheet0_RowData.init(8, 16961));
    datas.Add(sheet0_RowData.init(9, 27281));
    datas.Add(sheet0_RowData.init(10, 41951));
    datas.Add(sheet0_RowData.init(11, 62051));
    datas.Add(sheet0_RowData.init(12, 88781));
    datas.Add(sheet0_RowData.init(13, 123461));
    datas.Add(sheet0_RowData.init(14, 167531));
    datas.Add(sheet0_RowData.init(15, 222551));
    datas.Add(sheet0_RowData.init(16, 290201));
    datas.Add(sheet0_RowData.init(17, 372281));
    datas.Add(sheet0_RowData.init(18, 470711));
    datas.Add(sheet0_RowData.init(19, 587531));
    datas.Add(sheet0_RowData.init(20, 724901));
    datas.Add(sheet0_RowData.init(21, 885101));
    datas.Add(sheet0_RowData.init(22, 1070531));
    datas.Add(sheet0_RowData.init(23, 1283711));
    datas.Add(sheet0_RowData.init(24, 1527281));
    datas.Add(sheet0_RowData.init(25, 1804001));
    datas.Add(sheet0_RowData.init(26, 2116751));
    datas.Add(sheet0_RowData.init(27, 2468531));
    datas.Add(sheet0_RowData.init(28, 2862461));
    datas.Add(sheet0_RowData.init(29, 3301781));
    datas.Add(sheet0_RowData.init(30, 3789851));
    datas.Add(sheet0_RowData.init(31, 4330151));
    datas.Add(sheet0_RowData.init(32, 4926281));
    datas.Add(sheet0_RowData.init(33, 5581961));
    datas.Add(sheet0_RowData.init(34, 6301031));
    datas.Add(sheet0_RowData.init(35, 7087451));
    datas.Add(sheet0_RowData.init(36, 7945301));
    datas.Add(sheet0_RowData.init(37, 8878781));
    datas.Add(sheet0_RowData.init(38, 9892211));
    datas.Add(sheet0_RowData.init(39, 10990031));
    datas.Add(sheet0_RowData.init(40, 12176801));
    datas.Add(sheet0_RowData.init(41, 13457201));
    datas.Add(sheet0_RowData.init(42, 14836031));
    datas.Add(sheet0_RowData.init(43, 16318211));
    datas.Add(sheet0_RowData.init(44, 17908781));
    datas.Add(sheet0_RowData.init(45, 19612901));
    datas.Add(sheet0_RowData.init(46, 21435851));
    datas.Add(sheet0_RowData.init(47, 23383031));
    datas.Add(sheet0_RowData.init(48, 25459961));
    datas.Add(sheet0_RowData.init(49, 27672281));
    datas.Add(sheet0_RowData.init(50, 30025751));
    datas.Add(sheet0_RowData.init(51, 32526251));
    datas.Add(sheet0_RowData.init(52, 35179781));
    datas.Add(sheet0_RowData.init(53, 37992461));
    datas.Add(sheet0_RowData.init(54, 40970531));
    datas.Add(sheet0_RowData.init(55, 44120351));
    datas.Add(sheet0_RowData.init(56, 47448401));
    datas.Add(sheet0_RowData.init(57, 50961281));
    datas.Add(sheet0_RowData.init(58, 54665711));
    datas.Add(sheet0_RowData.init(59, 58568531));
    datas.Add(sheet0_RowData.init(60, 62676701));
    datas.Add(sheet0_RowData.init(61, 66997301));
    datas.Add(sheet0_RowData.init(62, 71537531));
    datas.Add(sheet0_RowData.init(63, 76304711));
    datas.Add(sheet0_RowData.init(64, 81306281));
    datas.Add(sheet0_RowData.init(65, 86549801));
    datas.Add(sheet0_RowData.init(66, 92042951));
    datas.Add(sheet0_RowData.init(67, 97793531));
    datas.Add(sheet0_RowData.init(68, 103809461));
    datas.Add(sheet0_RowData.init(69, 110098781));
    datas.Add(sheet0_RowData.init(70, 116669651));
    datas.Add(sheet0_RowData.init(71, 123530351));
    datas.Add(sheet0_RowData.init(72, 130689281));
    datas.Add(sheet0_RowData.init(73, 138154961));
    datas.Add(sheet0_RowData.init(74, 145936031));
    datas.Add(sheet0_RowData.init(75, 154041251));
    datas.Add(sheet0_RowData.init(76, 162479501));
    datas.Add(sheet0_RowData.init(77, 171259781));
    datas.Add(sheet0_RowData.init(78, 180391211));
    datas.Add(sheet0_RowData.init(79, 189883031));
    datas.Add(sheet0_RowData.init(80, 199744601));
    datas.Add(sheet0_RowData.init(81, 209985401));
    datas.Add(sheet0_RowData.init(82, 220615031));
    datas.Add(sheet0_RowData.init(83, 231643211));
    datas.Add(sheet0_RowData.init(84, 243079781));
    datas.Add(sheet0_RowData.init(85, 254934701));
    datas.Add(sheet0_RowData.init(86, 267218051));
    datas.Add(sheet0_RowData.init(87, 279940031));
    datas.Add(sheet0_RowData.init(88, 293110961));
    datas.Add(sheet0_RowData.init(89, 306741281));
    datas.Add(sheet0_RowData.init(90, 320841551));
    datas.Add(sheet0_RowData.init(91, 335422451));
    datas.Add(sheet0_RowData.init(92, 350494781));
    datas.Add(sheet0_RowData.init(93, 366069461));
    datas.Add(sheet0_RowData.init(94, 382157531));
    datas.Add(sheet0_RowData.init(95, 398770151));
    datas.Add(sheet0_RowData.init(96, 415918601));
    datas.Add(sheet0_RowData.init(97, 433614281));
    datas.Add(sheet0_RowData.init(98, 451868711));
    datas.Add(sheet0_RowData.init(99, 470693531));
    datas.Add(sheet0_RowData.init(100, 490100501));
    // The column lists are filled only after every row exists and hold copies of the int values,
    // so later edits to datas do not reach col_1s or col_2s.
    col_1s = new List<int>() {};
    for(int i=0;i<datas.Count;i++)
      col_1s.Add(datas[i].col_1);
    // col_2s keeps row order, so col_2s[k-1] is the value for key k.
    col_2s = new List<int>() {};
    for(int i=0;i<datas.Count;i++)
      col_2s.Add(datas[i].col_2);
  }
  // 类型: Array<Rowdata>, 导出: c
  public List<sheet0_RowData> datas;
}
// 类型: class, 导出: c
public class sheet0_RowData {
  // 类型: int, 导出: c
  public  int col_1;
  // int
  // 类型: int, 导出: c
  public  int col_2;
  // int
  public static  sheet0_RowData clone (sheet0_RowData item) {
    // Both fields are ints, so the copy shares nothing with item.
    sheet0_RowData row = new sheet0_RowData();
    row.col_1 = item.col_1;
    row.col_2 = item.col_2;
    return row;
  }
  /// <summary>
  /// Factory used by start for each row; the fields are assigned as passed, with no checks.
  /// </summary>
  public static sheet0_RowData init(int col_1 , int col_2 ) {
    sheet0_RowData row = new sheet0_RowData ();
    row.col_1 = col_1;
    row.col_2 = col_2;
    return row;
  }
}
/// <summary>
/// Same singleton and build pattern as sheet0, over 20 rows. MainUI reads row core.guanka directly,
/// so guanka 0 selects key 1.
/// </summary>
public class sheet3 {
  // 类型: list<int>, 导出: c
  public List<int> col_1s;
  // 类型: list<string>, 导出: c
  public List<string> col_2s;
  // 类型: list<string>, 导出: c
  public List<string> col_3s;
  // 类型: list<int>, 导出: c
  public List<int> col_4s;
  private static sheet3 _instanse;
  /// <summary>
  /// Every read after the first returns the same instance and the same list.
  /// </summary>
  public static sheet3 instanse {
    get {
      if(_instanse == null) {
        _instanse = new sheet3();
        _instanse.datas = new List<sheet3_RowData>();
        _instanse.start();
      }
      return _instanse;
    }
  }
	// Use this for initialization
  void start() {
    // Column 3 lists numbers as one comma-separated string, for example "3,4,5" in row 4. Column 4
    // grows from 20 to 77000 across the rows.
    datas.Add(sheet3_RowData.init(1, "黄巾之乱1", "1,2", 20));
    datas.Add(sheet3_RowData.init(2, "黄巾之乱2", "2,3", 50));
    datas.Add(sheet3_RowData.init(3, "黄巾之乱3", "3,4", 150));
    datas.Add(sheet3_RowData.init(4, "黄巾之乱4", "3,4,5", 300));
    datas.Add(sheet3_RowData.init(5, "黄巾之乱5", "3,4,5,6", 600));
    datas.Add(sheet3_RowData.init(6, "黄巾之乱6", "3,5,6,7", 1200));
    datas.Add(sheet3_RowData.init(7, "黄巾之乱7", "3,5,6,7,8", 2000));
    datas.Add(sheet3_RowData.init(8, "黄巾之乱8", "3,5,6,7,9", 3000));
    datas.Add(sheet3_RowData.init(9, "黄巾之乱9", "3,5,6,7,8,9,10", 4500));
    datas.Add(sheet3_RowData.init(10, "黄巾之乱10", "3,5,6,7,8,9,10,11,12", 6500));
    // Rows 11 to 20 share one identical column 3 string and differ only in name and column 4.
    datas.Add(sheet3_RowData.init(11, "董卓讨伐战1", "13,14,15,16,17,18,19,20,21,22,23,24,25", 9000));
    datas.Add(sheet3_RowData.init(12, "董卓讨伐战2", "13,14,15,16,17,18,19,20,21,22,23,24,25", 13000));
    datas.Add(sheet3_RowData.init(13, "董卓讨伐战3", "13,14,15,16,17,18,19,20,21,22,23,24,25", 17000));
    datas.Add(sheet3_RowData.init(14, "董卓讨伐战4", "13,14,15,16,17,18,19,20,21,22,23,24,25", 22000));
    datas.Add(sheet3_RowData.init(15, "董卓讨伐战5", "13,14,15,16,17,18,19,20,21,22,23,24,25", 28000));
    datas.Add(sheet3_RowData.init(16, "董卓讨伐战6", "13,14,15,16,17,18,19,20,21,22,23,24,25", 35000));
    datas.Add(sheet3_RowData.init(17, "董卓讨伐战7", "13,14,15,16,17,18,19,20,21,22,23,24,25", 44000));
    datas.Add(sheet3_RowData.init(18, "董卓讨伐战8", "13,14,15,16,17,18,19,20,21,22,23,24,25", 54000));
    datas.Add(sheet3_RowData.init(19, "董卓讨伐战9", "13,14,15,16,17,18,19,20,21,22,23,24,25", 65000));
    datas.Add(sheet3_RowData.init(20, "董卓讨伐战10", "13,14,15,16,17,18,19,20,21,22,23,24,25", 77000));
    // Four parallel lists, each built in one pass over datas, so index i in any of them matches
    // datas[i].
    col_1s = new List<int>() {};
    for(int i=0;i<datas.Count;i++)
      col_1s.Add(datas[i].col_1);
    // The string columns copy references to the same string objects the rows hold.
    col_2s = new List<string>() {};
    for(int i=0;i<datas.Count;i++)
      col_2s.Add(datas[i].col_2);
    col_3s = new List<string>() {};
    for(int i=0;i<datas.Count;i++)
      col_3s.Add(datas[i].col_3);
    // Last column copy; after it, every list has 20 entries.
    col_4s = new List<int>() {};
    for(int i=0;i<datas.Count;i++)
      col_4s.Add(datas[i].col_4);
  }
  // 类型: Array<Rowdata>, 导出: c
  public List<sheet3_RowData> datas;
}
// 类型: class, 导出: c
public class sheet3_RowData {
  // 类型: int, 导出: c
  public  int col_1;
  // int
  // 类型: string, 导出: c
  public  string col_2;
  // string
  // 类型: string, 导出: c
  public  string col_3;
  // string
  // 类型: int, 导出: c
  public  int col_4;
  // int
  public static  sheet3_RowData clone (sheet3_RowData item) {
    // Strings are immutable, so copying their references still gives a row whose fields can be
    // reassigned without touching item.
    sheet3_RowData row = new sheet3_RowData();
    row.col_1 = item.col_1;
    row.col_2 = item.col_2;
    row.col_3 = item.col_3;
    row.col_4 = item.col_4;
    return row;
  }
  public static sheet3_RowData init(int col_1 , string col_2 , string col_3 , int col_4 ) {
    // Builds one row with the four values in column order.
    sheet3_RowData row = new sheet3_RowData ();
    row.col_1 = col_1;
    row.col_2 = col_2;
    row.col_3 = col_3;
    row.col_4 = col_4;
    return row;
  }
}
}
