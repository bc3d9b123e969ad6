namespace Quariro.Thrid.State
{
    public class LogRingBuffer
    {
        private readonly string[] _buffer;
        private int _head;
        private int _count;
        private readonly int _capacity;
        private readonly object _lock = new();

        public LogRingBuffer(int capacity = 200)
        {
            _capacity = capacity;
            _buffer = new string[capacity];
        }

        public void Add(string log)
        {
            lock (_lock)
            {
                _buffer[_head] = log;
                // Once full, the oldest entry is overwritten in place and _count stays at
                // _capacity.
                _head = (_head + 1) % _capacity;
                if (_count < _capacity)
                {
                    _count++;
                }
            }
        }

        /// <summary>
        /// 获取最新的日志（按时间顺序，最新的在最后）
        /// </summary>
        public IReadOnlyList<string> GetLatest(int count = 50)
        {
            lock (_lock)
            {
                count = Math.Min(count, _count);
                var result = new string[count];
                // Reading backwards from _head gives the newest count entries oldest first; adding
                // _capacity keeps the left side non-negative. Example: capacity 200, head 5, count
                // 10 starts at slot 195.
                var start = (_head - count + _capacity) % _capacity;
                for (int i = 0; i < count; i++)
                {
                    result[i] = _buffer[(start + i) % _capacity];
                }
                return result;
            }
        }

        public IReadOnlyList<string> GetRange(int offset = -50)
        {
            // 负数表示从末尾往前取，比如 -50 表示取最后50条
            if (offset < 0)
            {
                return GetLatest(Math.Abs(offset));
            }

            // 正数表示从头开始偏移
            lock (_lock)
            {
                if (offset >= _count)
                {
                    return [];
                }

                var count = _count - offset;
                var result = new string[count];
                // _head - _count is the oldest entry; offset skips that many from it. Example:
                // capacity 200, head 5, count 200, offset 190 starts at slot 195 and returns 10
                // lines.
                var start = (_head - _count + offset + _capacity) % _capacity;
                for (int i = 0; i < count; i++)
                {
                    result[i] = _buffer[(start + i) % _capacity];
                }
                return result;
            }
        }

        public int Count => _count;

        public void Clear()
        {
            lock (_lock)
            {
                // Old strings stay in the array; resetting _count and _head makes them
                // unreachable.
                _count = 0;
                _head = 0;
            }
        }
    }
}
