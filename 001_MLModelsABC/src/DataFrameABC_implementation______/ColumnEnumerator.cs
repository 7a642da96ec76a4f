/*
 * Lets foreach walk a DataFrame's column list; the class is both the sequence and its own cursor.
 * GetEnumerator hands out a new instance that shares only Frame, so each walk starts in State 0.
 * The first MoveNext then takes Frame.columns and its list enumerator, and later calls step
 * through it.
 */
namespace DataFrameABC_implementation______;

using System;
using System.Collections;
using System.Collections.Generic;
using DataFrameABCCore;
using DataFrameABC;

public class ColumnEnumerator : IEnumerable<Column>, IEnumerator<Column>
{
        public DataFrame Frame;
        public List<Column> Columns;
        public IEnumerable<Column> Sequence;
        public IEnumerator<Column> Cursor;
        public Column FetchedColumn;
        public Column PreviousColumn;
        public int State;
        public Column CurrentItem;

        public void Reset() => throw new NotSupportedException();
        /// <summary>
        /// State 0 means not yet started, and after the first step it stays 1, so the list is
        /// fetched once and a walk cannot restart, since Reset throws.
        /// </summary>
        public bool MoveNext()
        {
            if (State == 0)
            {
                Columns = Frame.columns;
                Sequence = Columns;
                Cursor = Sequence.GetEnumerator();
            }
            if (!Cursor.MoveNext()) return false;
            FetchedColumn = Cursor.Current;
            PreviousColumn = FetchedColumn;
            CurrentItem = PreviousColumn;
            State = 1;
            return true;
        }
        object IEnumerator.Current => CurrentItem; 
        IEnumerator IEnumerable.GetEnumerator()
        {
            IEnumerator result;
            var enumerator = new ColumnEnumerator();
            enumerator.Frame = Frame;
            result = enumerator;
            return result;
        }
        public Column Current => CurrentItem; 
        public IEnumerator<Column> GetEnumerator()
        {
            IEnumerator<Column> result;
            var enumerator = new ColumnEnumerator();
            enumerator.Frame = Frame;
            result = enumerator;
            return result;
        }
        public void Dispose() { }
    }
