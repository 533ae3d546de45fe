/*
 * Keeps a bounded undo/redo list of Memento records and replays them against the script grid. Buff
 * holds entries in recorded order, and _Pos splits it: entries before _Pos have been applied and
 * can be undone, and entries from _Pos on can be redone. Add discards any redoable tail before
 * appending. Undo steps _Pos back and Redo steps it forward, each passing the entry to Execute,
 * which uses the GridState's Value to reapply a change and its preValue to revert it. Each change
 * to the list raises HistryChanged with the affected indices.
 */
using System;
using System.Collections.Generic;

namespace MAT.Application.Script
{
    public class History : IHistory
    {
        public History(){}

        /// <summary>
        /// Once Buff reaches this many entries, Add drops the oldest one before appending, so at
        /// most this many steps can be undone.
        /// </summary>
        const int MAX = 20;// 최대 버퍼

        public List<Memento> Buff = new List<Memento>(); // 히스토리 버퍼
        /// <summary>
        /// Guards Buff and _Pos. C# locks are reentrant, so event handlers raised while it is held
        /// may call back into this object on the same thread.
        /// </summary>
        private readonly object syncBuff = new object();

        /// <summary>
        /// Number of entries currently applied; indices below it are undoable and indices from it
        /// upward are redoable.
        /// </summary>
        int _Pos = 0;// 현재 위치를 체크

        ////////////////////////////////////////////////////// Event

        //// default delegate팜수
        public event HistryEvents.HistryEventHandler HistryChanged;

        protected virtual void OnHistryChanged(HistryEventArgs e)
        {
            if (HistryChanged != null)
                HistryChanged(this, e);
        }
        //// 외부로 값을 보내는 부분
        private void OnChangeEvents(HistryEventMode mode, Memento com, int s, int e)
        {
            // 발송메세지 처리부
            HistryEventArgs end = new HistryEventArgs();
            end.state = mode;
            end.msg = com;
            end.sIndex = s;
            end.eIndex = e;
            OnHistryChanged(end);

        }

        /////////////////////////////////////////////////////// Properties

        //// 캇으 받아오기
        private int CurrentPos
        {
            get { return this._Pos; }
            set { this._Pos = value; }
        }

        // undo 가능 상태
        public bool isUndo
        {
            get
            {
                // True whenever at least one entry lies before _Pos; after Clear, or after undoing
                // everything, it is false.
                if (Buff.Count > 0 && CurrentPos > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// redo 가능 상태
        public bool isRedo
        {
            get
            {
                // True when _Pos has not reached the end of Buff, that is, after at least one Undo
                // with no Add since.
                if (Buff.Count > 0 && _Pos < Buff.Count)
                {
                    return true;
                }
                return false;
            }
        }

        // redo 타입 및 정보
        public Memento GetRedoInfo
        {
            get
            {
                Memento back = null;
                // Undo Index를 만들고
                // undo 데이터버퍼의 카운트가 클 때
                // 버퍼에서 haNDLE을 반환, 데이터 버퍼의 index 반환
                lock (syncBuff)
                    if (isRedo==true)
                    {
                        try
                        {
                            // Peeks at the entry Redo would apply next without moving _Pos; null
                            // when nothing can be redone.
                            back = Buff[CurrentPos]; // 버프의 다음 위치 반환
                        }
                        catch { }
                    }
                return back;
            }
        }

        // undo 타입 및 정보
        public Memento GetUndoInfo
        {
            get
            {
                Memento back = null;
                // Undo Index를 만들고
                // undo 데이터버퍼의 카운트가 클 때
                // 버퍼에서 haNDLE을 반환, 데이터 버퍼의 index 반환
                lock (syncBuff)
                    if (isUndo==true)
                    {
                        // The entry just before _Pos is the one Undo would revert: with _Pos 3
                        // that is Buff[2]. Null is returned when nothing is undoable.
                        int index = CurrentPos - 1;
                        if (index < 0)
                            index = 0;
                        try
                        {
                            back = Buff[index];
                        }
                        catch { }
                    }
                 return back;
            }
        }

        ///////////////////////////////////////////////////////////////////////Method

        // 버퍼 초기화
        public void Clear()
        {
            lock (syncBuff)
            {
                Buff.Clear(); // 버퍼 초기화
                this.CurrentPos = 0;
                // 메세지 발송
                OnChangeEvents(HistryEventMode.CLEAR, null,-1 ,-1);
            }
        }


        // 히스토리 삭제
        private void Remove()
        {
            lock (syncBuff)
            {
                int count = Buff.Count;
                // Drops the redoable tail from _Pos to the end: with 5 entries and _Pos 2 it
                // removes indices 2 to 4, and the DELETE event reports that range using the count
                // taken before removal.
                Buff.RemoveRange(this.CurrentPos, count - CurrentPos); // 삭제 한다.
                // 메세지 발송
                OnChangeEvents(HistryEventMode.DELETE, null, CurrentPos, count - 1);
            }
        }

        // 어떤 변경가 일어날 경우 처리 :  Add
        public void Add(Memento dt)
        {
            // Recording a new change after some undos discards every entry that could still be
            // redone, so the new entry lands at _Pos.
            if (this.Buff.Count != _Pos)  // 데이터 버프에서 인테스 위치가 다르며 기존 Undo  부분을 제거후 삭제 한다.
            {
                this.Remove();
            }

            // At the cap the oldest entry is deleted and _Pos is set to the last slot: 20 entries
            // with _Pos 20 become 19 entries with _Pos 19, and the append below brings both back
            // to 20.
            if (Buff.Count >= MAX)
            {
                this.RemoveAt(0);
                CurrentPos = MAX + -1;
            }

            // 히스토리 버프에 입력 한다.
            lock (syncBuff)
            {
                // The ADD event reports the new entry's index, which is _Pos before it is
                // incremented.
                Buff.Add(dt);
                // 메세지 발송
                OnChangeEvents(HistryEventMode.ADD, dt, CurrentPos, -1);
                CurrentPos = CurrentPos + 1;
            }
        }

        // undo 실행
       public void Undo()
          {
                lock (syncBuff)
                  if (isUndo) // 현재치가 undo 가능상태이면
                 {
                    // Reverts the entry just before _Pos with Execute(false, ...) and then moves
                    // _Pos onto it, so a following Redo reapplies that same entry.
                    int index = CurrentPos - 1;
                    if (index < 0)
                        index = 0;
                    Execute(false, Buff[index]);
                    this.CurrentPos = index;  //index까지
                }
         }

          private void RemoveAt(int index)
          {
            lock (syncBuff)
            {
                // Called only by Add to evict the oldest entry; the DELETE event reports that
                // single index as both start and end.
                Buff.RemoveAt(index);
                // 메세지 발송
                OnChangeEvents(HistryEventMode.DELETE, null, index, index);
            }
        }

       // redo 실행
       public void Redo()
        {
                lock (syncBuff)
                    if (isRedo)
                {
                    // Reapplies the entry at _Pos with Execute(true, ...) and steps past it;
                    // Buff[_Pos] is in range because isRedo was checked under the same lock.
                    Execute(true, Buff[CurrentPos]);
                    CurrentPos += 1;  // 1개 증가
                }
        }

        // 실행
        private void Execute(bool next, Memento com)
        {
            GridState t;
            // Any exception while casting State or applying the change is swallowed, so Undo and
            // Redo still move _Pos.
            try
            {
                t = (GridState)com.State;
                // A true next means redo and reads the state's Value; false means undo and reads
                // preValue. The cell set and replace cases instead pass the flag with the same
                // cell list to SetStr_Cell.
                if (next)
                {

                    switch (com.Action)
                    {
                        case Action.CELL_REPLACE:
                        case Action.CELL_SET:
                            {
                                HistoryCollection.main.SetStr_Cell(next, (List <cell> ) t.Value);
                                break;
                            }
                        case Action.CELL_CLEAR:
                            {
                                HistoryCollection.main.SetStr_RangeCell(t.Value.ToString(), t.Range);
                                break;
                            }
                        case Action.CELL_PASTE:
                            {
                                HistoryCollection.main.SetStr_Cell(t.Value.ToString(), t.y1, t.x1);
                                break;
                            }
                        case Action.ROW_DEL:
                            {
                                ScriptRows.row.RemoveRange(t.y1 , t.y2);
                                HistoryCollection.main.UpdateRow();
                                break;
                            }
                        case Action.ROW_INSERT:
                            {
                                // Here y2 is the number of blank Feilds rows inserted at y1: with
                                // y1 4 and y2 2, two new rows go in at index 4.
                                for (int i = 0; i < t.y2; i++)
                                {
                                    ScriptRows.row.Insert(t.y1, new Feilds());
                                }
                                HistoryCollection.main.UpdateRow();
                                break;
                            }
                        case Action.ROWS_DEL:
                        case Action.ROW_SET:
                        case Action.LOAD:
                            {
                                // These actions store whole-list snapshots; the snapshot goes
                                // through t.DeepCopy before ScriptRows.AddRange receives it, and
                                // UpdateRow is called afterwards.
                                ScriptRows.AddRange(t.DeepCopy((List<Feilds>)t.Value));
                                HistoryCollection.main.UpdateRow();
                                break;
                            }
                        default:
                            break;
                    }
                }
                else
                {
                    switch (com.Action)
                    {
                        case Action.CELL_REPLACE:
                        case Action.CELL_SET:
                            {
                                HistoryCollection.main.SetStr_Cell(next, (List <cell> )t.Value);
                                break;
                            }
                        case Action.CELL_CLEAR:
                            {
                                HistoryCollection.main.SetStr_RangeCell(t.preValue.ToString(), t.Range);
                                break;
                            }
                        case Action.CELL_PASTE:
                            {
                                HistoryCollection.main.SetStr_Cell(t.preValue.ToString(), t.y1, t.x1);
                                break;
                            }

                        case Action.ROW_DEL:
                            {
                                // Undoing a row deletion puts the rows saved in preValue back at
                                // y1, after passing them through t.DeepCopy.
                                ScriptRows.row.InsertRange(t.y1 , t.DeepCopy((List<Feilds>)t.preValue));
                                HistoryCollection.main.UpdateRow();
                                break;
                            }
                        case Action.ROW_INSERT:
                            {
                                 // Undoing an insertion removes the same y1 and y2 range that redo
                                 // inserted.
                                 ScriptRows.row.RemoveRange( t.y1 , t.y2);
                                HistoryCollection.main.UpdateRow();
                                break;
                            }
                        case Action.ROWS_DEL:
                        case Action.ROW_SET:
                        case Action.LOAD:
                            {
                                ScriptRows.AddRange(t.DeepCopy((List<Feilds>)t.preValue));
                                HistoryCollection.main.UpdateRow();
                                break;
                            }
                    }
                }
            }
            catch {}

        }

    }
}
