/*
 * Holds the item table as a singleton built on first use. The first read of instanse fills datas
 * in start, then copies each column into its own list. Rows are found by position, and Bag.create
 * reads datas[index-1], so col_1 matches position plus one only while the rows stay in order.
 */
using UnityEngine;
using System.Collections.Generic;
using DORVONIX;
namespace Excel
{


    public class sheet2
    {
        private static sheet2 _instanse;
        public static sheet2 instanse
        {
            get 
            {
                // Built on first access only; later reads return the same object.
                if(_instanse == null)
                {
                    _instanse = new sheet2();
                    _instanse.datas = new List<sheet2_RowData>();
                    _instanse.start();
                }
                return _instanse;
            }
        }

        private void start()
        {
            // col_5 is the effect pair read by BaiItem's use button: the stat number, then the
            // amount. A col_6 of 1 marks a usable item.
            datas.Add( sheet2_RowData.init(1,"武力之果","增加武力经验100点",5,"1,100",1));
            datas.Add( sheet2_RowData.init(2,"智力之果","增加智力经验100点",5,"2,100",1));
            datas.Add( sheet2_RowData.init(3,"统率之果","增加统率经验100点",5,"3,100",1));
            

            // Column lists are filled after all rows are added, so a row added to datas later does
            // not appear in them.
            this.col_1s  = new List<int>();
            for(int i=0;i < datas.Count ;i++)this.col_1s.Add(this.datas[i].col_1);
            this.col_2s  = new List<string>();
            for(int i=0;i < datas.Count ;i++)this.col_2s.Add(this.datas[i].col_2);
            this.col_3s  = new List<string>();
            for(int i=0;i < datas.Count ;i++)this.col_3s.Add(this.datas[i].col_3);
            this.col_4s  = new List<int>();
            for(int i=0;i < datas.Count ;i++)this.col_4s.Add(this.datas[i].col_4);
            this.col_5s  = new List<string>();
            for(int i=0;i < datas.Count ;i++)this.col_5s.Add(this.datas[i].col_5);
            this.col_6s  = new List<int>();
            for(int i=0;i < datas.Count ;i++)this.col_6s.Add(this.datas[i].col_6);
        }
        public List<sheet2_RowData> datas; 
        public List<int> col_1s;
        public List<string> col_2s;
        public List<string> col_3s;
        public List<int> col_4s;
        public List<string> col_5s;
        public List<int> col_6s;
        
    }
    /// <summary>
    /// One item row: col_1 index, col_2 name, col_3 description, col_4 price, col_5 effect, col_6 type.
    /// </summary>
    public class sheet2_RowData
    {
        public int col_1;
        public string col_2;
        public string col_3;
        public int col_4;
        public string col_5;
        public int col_6;
        /// <summary>
        /// Copies each of the six fields into a new row.
        /// </summary>
        public static sheet2_RowData clone(sheet2_RowData item)
        {
            sheet2_RowData row = new sheet2_RowData();
            row.col_1 = item.col_1;
            row.col_2 = item.col_2;
            row.col_3 = item.col_3;
            row.col_4 = item.col_4;
            row.col_5 = item.col_5;
            row.col_6 = item.col_6;
            return row;
        }
        /// <summary>
        /// Factory taking the six columns in order; start calls it once per row.
        /// </summary>
        public static sheet2_RowData init(int col_1, string col_2, string col_3, int col_4, string col_5, int col_6)
        {
            sheet2_RowData row = new sheet2_RowData();
            row.col_1 = col_1;
            row.col_2 = col_2;
            row.col_3 = col_3;
            row.col_4 = col_4;
            row.col_5 = col_5;
            row.col_6 = col_6;
            return row;
        }
    }
}
