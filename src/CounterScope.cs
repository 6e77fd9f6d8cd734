using System;
using System.Runtime.CompilerServices;
using System.Threading;

/// <summary>
/// Пока область открыта, счётчик увеличен на единицу; при закрытии он уменьшается, а обратный вызов получает флаг.
/// Счётчик, равный <see cref="int.MaxValue"/>, означает «заморожено» и не меняется.
/// </summary>
public ref partial struct CounterScope
{
   private CounterScope(ref int counter, Func<bool, bool> callback, bool flag)
   {
      this.counter = ref counter;
      this.callback = callback;
      this.flag = flag;

      if (Volatile.Read(ref counter) != int.MaxValue)
         Interlocked.Increment(ref counter);
   }

   public void Dispose()
   {
      if (Unsafe.IsNullRef(ref counter))
         return;

      int current = Volatile.Read(ref counter);
      if (current != int.MaxValue && current > 0)
         Interlocked.Decrement(ref counter);

      Func<bool, bool> resumed = callback;
      bool notify = flag;
      this = default;
      resumed?.Invoke(notify);
   }
}
