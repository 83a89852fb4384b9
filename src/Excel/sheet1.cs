using System.Collections.Generic;

namespace Excel {
/// <summary>
/// Enemy table of 25 rows. col_1 is the enemy id named by sheet3's col_3, col_2 the name, col_3 the
/// level, col_4 troops, col_5 attack, col_6 defence, col_7 the sheet2 items it may drop ("1,2,3") and
/// col_8 the drop chance in percent.
/// </summary>
public class sheet1 {
  // 类型: list<int>, 导出: c
  public List<int> col_1s;
  // 类型: list<string>, 导出: c
  public List<string> col_2s;
  // 类型: list<int>, 导出: c
  public List<int> col_3s;
  // 类型: list<int>, 导出: c
  public List<int> col_4s;
  // 类型: list<int>, 导出: c
  public List<int> col_5s;
  // 类型: list<int>, 导出: c
  public List<int> col_6s;
  // 类型: list<string>, 导出: c
  public List<string> col_7s;
  // 类型: list<int>, 导出: c
  public List<int> col_8s;
  private static sheet1 _instanse;
  public static sheet1 instanse {
    get {
      if(_instanse == null) {
        _instanse = new sheet1();
        _instanse.datas = new List<sheet1_RowData>();
        _instanse.start();
      }
      return _instanse;
    }
  }
	// Use this for initialization
  void start() {
    datas.Add(sheet1_RowData.init(1, "黄巾贼兵", 1, 30, 15, 2, "1", 20));
    datas.Add(sheet1_RowData.init(2, "黄巾力士", 2, 50, 18, 4, "2", 20));
    datas.Add(sheet1_RowData.init(3, "黄巾弓手", 3, 70, 20, 6, "3", 20));
    datas.Add(sheet1_RowData.init(4, "黄巾头目", 4, 90, 22, 8, "1,2", 25));
    datas.Add(sheet1_RowData.init(5, "程远志", 5, 120, 24, 10, "1,3", 25));
    datas.Add(sheet1_RowData.init(6, "邓茂", 6, 140, 26, 12, "2,3", 25));
    datas.Add(sheet1_RowData.init(7, "卜己", 7, 160, 28, 14, "1,2,3", 30));
    datas.Add(sheet1_RowData.init(8, "张宝", 8, 200, 30, 15, "1,2,3", 30));
    datas.Add(sheet1_RowData.init(9, "张梁", 9, 240, 32, 16, "1,2,3", 30));
    datas.Add(sheet1_RowData.init(10, "何仪", 10, 280, 34, 17, "1,2,3", 35));
    datas.Add(sheet1_RowData.init(11, "黄邵", 11, 320, 36, 18, "1,2,3", 35));
    datas.Add(sheet1_RowData.init(12, "张角", 12, 400, 40, 20, "1,2,3", 50));
    datas.Add(sheet1_RowData.init(13, "西凉兵", 13, 450, 42, 21, "1", 35));
    datas.Add(sheet1_RowData.init(14, "西凉骑兵", 14, 500, 44, 22, "2", 35));
    datas.Add(sheet1_RowData.init(15, "飞熊军", 15, 560, 46, 23, "3", 35));
    datas.Add(sheet1_RowData.init(16, "李肃", 16, 620, 48, 24, "1,2", 40));
    datas.Add(sheet1_RowData.init(17, "胡轸", 17, 680, 50, 25, "1,3", 40));
    datas.Add(sheet1_RowData.init(18, "赵岑", 18, 740, 52, 26, "2,3", 40));
    datas.Add(sheet1_RowData.init(19, "樊稠", 19, 800, 54, 27, "1,2,3", 40));
    datas.Add(sheet1_RowData.init(20, "张济", 20, 870, 56, 28, "1,2,3", 45));
    datas.Add(sheet1_RowData.init(21, "郭汜", 21, 940, 58, 29, "1,2,3", 45));
    datas.Add(sheet1_RowData.init(22, "李傕", 22, 1010, 60, 30, "1,2,3", 45));
    datas.Add(sheet1_RowData.init(23, "徐荣", 23, 1100, 62, 31, "1,2,3", 50));
    datas.Add(sheet1_RowData.init(24, "华雄", 24, 1200, 66, 33, "1,2,3", 50));
    datas.Add(sheet1_RowData.init(25, "吕布", 25, 1500, 80, 40, "1,2,3", 60));
    col_1s = new List<int>() {};
    for(int i=0;i<datas.Count;i++)
      col_1s.Add(datas[i].col_1);
    col_2s = new List<string>() {};
    for(int i=0;i<datas.Count;i++)
      col_2s.Add(datas[i].col_2);
    col_3s = new List<int>() {};
    for(int i=0;i<datas.Count;i++)
      col_3s.Add(datas[i].col_3);
    col_4s = new List<int>() {};
    for(int i=0;i<datas.Count;i++)
      col_4s.Add(datas[i].col_4);
    col_5s = new List<int>() {};
    for(int i=0;i<datas.Count;i++)
      col_5s.Add(datas[i].col_5);
    col_6s = new List<int>() {};
    for(int i=0;i<datas.Count;i++)
      col_6s.Add(datas[i].col_6);
    col_7s = new List<string>() {};
    for(int i=0;i<datas.Count;i++)
      col_7s.Add(datas[i].col_7);
    col_8s = new List<int>() {};
    for(int i=0;i<datas.Count;i++)
      col_8s.Add(datas[i].col_8);
  }
  // 类型: Array<Rowdata>, 导出: c
  public List<sheet1_RowData> datas;
}
// 类型: class, 导出: c
public class sheet1_RowData {
  // 类型: int, 导出: c
  public  int col_1;
  // int
  // 类型: string, 导出: c
  public  string col_2;
  // string
  // 类型: int, 导出: c
  public  int col_3;
  // int
  // 类型: int, 导出: c
  public  int col_4;
  // int
  // 类型: int, 导出: c
  public  int col_5;
  // int
  // 类型: int, 导出: c
  public  int col_6;
  // int
  // 类型: string, 导出: c
  public  string col_7;
  // string
  // 类型: int, 导出: c
  public  int col_8;
  // int
  public static  sheet1_RowData clone (sheet1_RowData item) {
    sheet1_RowData row = new sheet1_RowData();
    row.col_1 = item.col_1;
    row.col_2 = item.col_2;
    row.col_3 = item.col_3;
    row.col_4 = item.col_4;
    row.col_5 = item.col_5;
    row.col_6 = item.col_6;
    row.col_7 = item.col_7;
    row.col_8 = item.col_8;
    return row;
  }
  public static sheet1_RowData init(int col_1 , string col_2 , int col_3 , int col_4 , int col_5 , int col_6 , string col_7 , int col_8 ) {
    sheet1_RowData row = new sheet1_RowData ();
    row.col_1 = col_1;
    row.col_2 = col_2;
    row.col_3 = col_3;
    row.col_4 = col_4;
    row.col_5 = col_5;
    row.col_6 = col_6;
    row.col_7 = col_7;
    row.col_8 = col_8;
    return row;
  }
}
}
