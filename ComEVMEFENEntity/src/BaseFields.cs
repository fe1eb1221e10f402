using System;
using System.Collections;
using System.Collections.Generic;

namespace Com.EVMEFEN.Entity
{
    /// <summary>
    /// 表字段
    /// </summary>
    public abstract class BaseFields : IEnumerator<Field>, IEnumerable<Field>
    {
        /// <summary>
        /// Cursor of the class's own IEnumerator members. -1 means before the first field. Loops
        /// get their own cursor from GetEnumerator.
        /// </summary>
        int _index = -1;

        /// <summary>
        /// 表字段数组
        /// </summary>
        public Field[] Fields = null;

        /// <summary>
        /// 指定索引的表字段
        /// </summary>
        /// <param name="index">索引</param>
        public Field this[int index] {
            get {
                // Out-of-range indexes raise a plain Exception, not IndexOutOfRangeException.
                if (index >= 0 && index < this.Fields.Length) {
                    return this.Fields[index];
                }
                throw new Exception("下标索引越界！");
            }
        }

        /// <summary>
        /// 指定字段名称的表字段
        /// </summary>
        /// <param name="fieldName">字段名</param>
        public Field this[string fieldName] {
            get {
                // Matching is exact and case-sensitive. The first field with the name wins, and no
                // match returns null rather than throwing.
                foreach (Field f in this.Fields) {
                    if (f.FieldName == fieldName) {
                        return f;
                    }
                }
                return null;
            }
        }

        #region 用于迭代器

        /// <summary>
        ///  迭代器当前的表字段
        /// </summary>
        public Field Current
        {
            // Valid only after MoveNext has returned true. Before that, or past the end, the array
            // access throws.
            get { return this.Fields[this._index]; }
        }

        /// <summary>
        /// Does nothing, so the cursor stays where it stopped.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// 用于实现非泛型接口的当前对象
        /// </summary>
        object IEnumerator.Current
        {
            get { return this.Fields[this._index]; }
        }

        /// <summary>
        /// 移动迭代器到下一项
        /// </summary>
        /// <returns></returns>
        public bool MoveNext()
        {
            this._index++;
            return this._index < this.Fields.Length;
        }

        /// <summary>
        /// 重置迭代器
        /// </summary>
        public void Reset()
        {
            this._index = -1;
        }

        /// <summary>
        /// 返回可用于循环访问集合的枚举器。
        /// </summary>
        /// <returns></returns>
        public IEnumerator<Field> GetEnumerator()
        {
            // A new cursor over Fields each call, so nested or repeated loops don't share one.
            return ((IEnumerable<Field>)this.Fields).GetEnumerator();
        }

        /// <summary>
        /// 实现 IEnumerable 非泛型接口的方法
        /// </summary>
        /// <returns> IEnumerator,一个可用于循环访问集合的 System.Collections.IEnumerator 对象。</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.Fields.GetEnumerator();
        }

        #endregion 用于迭代器
    }
}
