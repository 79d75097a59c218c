/*
 * Implements a fixed-size circular byte queue. Appends write at pos_to_write, reads and discards
 * advance pos_to_read, and n_bytes counts unread bytes; both indices wrap modulo capacity. Almost
 * every method updates the indices inside Monitor.TryEnter on the array's SyncRoot with a 300 ms
 * wait. When the lock is not obtained, the call changes nothing and returns null, an empty string
 * or nothing. Appends are accepted only while they leave a slot free, so at most capacity − 1
 * bytes are held. CheckIntegrity tests the counter against the index distance and resets the queue
 * on a mismatch.
 */
using System;
using System.Text;
using System.Threading;

namespace CyvoDex
{
    public class SerialBuffer
    {
        /// <summary>
        /// Backing storage; its SyncRoot is the lock object for every locked section.
        /// </summary>
        private byte[] buffer;
        /// <summary>
        /// Index of the oldest unread byte.
        /// </summary>
        private int pos_to_read;
        /// <summary>
        /// Index where the next appended byte goes.
        /// </summary>
        private int pos_to_write;
        /// <summary>
        /// Count of unread bytes; it is public, and the append methods read it for their capacity
        /// checks before taking the lock.
        /// </summary>
        public int n_bytes;
        private int capacity;

        public SerialBuffer( int n_cap )
        {
            capacity = n_cap;
            buffer = new byte[ capacity ];
            pos_to_read = 0;
            pos_to_write = 0;
            n_bytes = 0;
        }

        /// <summary>
        /// Drops the array; afterwards any call that reaches buffer or buffer.SyncRoot throws
        /// NullReferenceException.
        /// </summary>
        public void Destroy( )
        {
            buffer = null;
        }

        /// <summary>
        /// First tests without the lock. With write at or ahead of read, the distance is write −
        /// read; otherwise the data wraps. For example, capacity 10, read 7, write 2 gives 2 − 7 +
        /// 10 = 5, which must equal n_bytes.
        /// </summary>
        public void CheckIntegrity( )
        {
            bool fail = false;

            if( pos_to_write >= pos_to_read )
            {
                if( ( pos_to_write - pos_to_read ) != n_bytes )
                {
                    fail = true;
                }
            }
            else
            {
                if( ( pos_to_write - pos_to_read + capacity ) != n_bytes )
                {
                    fail = true;
                }
            }

            if( fail )
            {
                bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
                try
                {
                    // Re-tests under the lock with one modulo formula covering both cases, so the
                    // reset only happens if the mismatch still holds; without the lock, nothing is
                    // reset.
                    if( lock_taken && ( ( pos_to_write - pos_to_read + capacity ) % capacity ) != n_bytes )
                    {
                        pos_to_write = 0;
                        pos_to_read = 0;
                        n_bytes = 0;
                        return;
                    }
                }
                catch( Exception )
                {
                    return;
                }
                finally
                {
                    if( lock_taken )
                    {
                        Monitor.Exit( buffer.SyncRoot );
                    }
                }
            }
        }

        /// <summary>
        /// Same value as n_bytes, read-only.
        /// </summary>
        public int bytes
        {
            get
            {
                return ( n_bytes );
            }
        }

        /// <summary>
        /// Reads the byte pos places past the read position without locking or consuming, wrapping
        /// around: capacity 10, read 8, pos 3 reads index 1. pos is not compared with n_bytes.
        /// </summary>
        public byte Peek( int pos )
        {
            return ( buffer[ ( pos_to_read + pos ) % capacity ] );
        }

        /// <summary>
        /// Drops val bytes from the front; the caller must keep val within n_bytes, as the counter
        /// is not clamped.
        /// </summary>
        public void Discard( int val )
        {
            bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
            try
            {
                if( lock_taken )
                {
                    pos_to_read = ( pos_to_read + val ) % capacity;
                    n_bytes -= val;
                }
            }
            catch( Exception )
            {
                return;
            }
            finally
            {
                if( lock_taken )
                {
                    Monitor.Exit( buffer.SyncRoot );
                }
            }
        }

        /// <summary>
        /// Removes the val most recently appended bytes by moving the write index back; one wrap
        /// correction covers val up to capacity, e.g. capacity 10, write 1, val 3 gives 8.
        /// </summary>
        public void DiscardTail( int val )
        {
            bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
            try
            {
                if( lock_taken )
                {
                    pos_to_write -= val;
                    if( pos_to_write < 0 )
                    {
                        pos_to_write += capacity;
                    }
                    n_bytes -= val;
                }
            }
            catch( Exception )
            {
                return;
            }
            finally
            {
                if( lock_taken )
                {
                    Monitor.Exit( buffer.SyncRoot );
                }
            }
        }

        public void DiscardAll( )
        {
            bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
            try
            {
                if( lock_taken )
                {
                    // Advancing read by the count lands it on the write index whenever the two
                    // agree.
                    pos_to_read = ( pos_to_read + n_bytes ) % capacity;
                    n_bytes = 0;
                }
            }
            catch( Exception )
            {
                return;
            }
            finally
            {
                if( lock_taken )
                {
                    Monitor.Exit( buffer.SyncRoot );
                }
            }
        }

        /// <summary>
        /// Appends the first number bytes of app; a zero count, or one that would bring the total
        /// to capacity or more, is dropped without notice.
        /// </summary>
        public void Add( byte[ ] app, int number )
        {
            if( number != 0 )
            {
                // Strictly less than: with capacity 8 and 5 bytes held, 3 more are refused, so at
                // most 7 bytes are stored.
                if( ( number + n_bytes ) < capacity )
                {
                    bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
                    try
                    {
                        if( lock_taken )
                        {
                            for( int i = 0; i < number; i++ )
                            {
                                buffer[ pos_to_write ] = app[ i ];
                                // The write index wraps modulo capacity, so a long append
                                // continues at index 0.
                                pos_to_write = ( pos_to_write + 1 ) % capacity;
                                n_bytes++;
                            }
                        }
                    }
                    catch( Exception )
                    {
                        return;
                    }
                    finally
                    {
                        if( lock_taken )
                        {
                            Monitor.Exit( buffer.SyncRoot );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as Add, but copies from source starting at source_start.
        /// </summary>
        public void AddFromPos( byte[ ] source, int source_start, int number )
        {
            if( number != 0 )
            {
                if( ( number + n_bytes ) < capacity )
                {
                    bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
                    try
                    {
                        if( lock_taken )
                        {
                            for( int i = 0; i < number; i++ )
                            {
                                buffer[ pos_to_write ] = source[ i + source_start ];
                                pos_to_write = ( pos_to_write + 1 ) % capacity;
                                n_bytes++;
                            }
                        }
                    }
                    catch( Exception )
                    {
                        return;
                    }
                    finally
                    {
                        if( lock_taken )
                        {
                            Monitor.Exit( buffer.SyncRoot );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends like Add and also returns the appended bytes as hex, each preceded by a dash, so
        /// 0x0A, 0xFF gives "-0A-FF". A refused append, a lock timeout or an exception gives an
        /// empty string.
        /// </summary>
        public string Add2( byte[ ] app, int number )
        {
            if( number != 0 )
            {
                StringBuilder sb = new StringBuilder( "" );
                if( ( number + n_bytes ) < capacity )
                {
                    bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
                    try
                    {
                        if( lock_taken )
                        {
                            for( int i = 0; i < number; i++ )
                            {
                                buffer[ pos_to_write ] = app[ i ];
                                sb.Append( "-" + app[ i ].ToString( "X2" ) );
                                pos_to_write = ( pos_to_write + 1 ) % capacity;
                                n_bytes++;
                            }
                        }
                    }
                    catch( Exception )
                    {
                        return ("");
                    }
                    finally
                    {
                        if( lock_taken )
                        {
                            Monitor.Exit( buffer.SyncRoot );
                        }
                    }

                    return ( sb.ToString( ) );
                }
                else
                {
                    return ( "" );
                }
            }
            else
            {
                return ( "" );
            }
        }

        public void AddByte( byte new_byte )
        {
            // Same one-free-slot rule as Add, for a single byte.
            if( n_bytes + 1 < capacity )
            {
                bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
                try
                {
                    if( lock_taken )
                    {
                        buffer[ pos_to_write ] = new_byte;
                        pos_to_write = ( pos_to_write + 1 ) % capacity;
                        n_bytes++;
                    }
                }
                catch( Exception )
                {
                    return;
                }
                finally
                {
                    if( lock_taken )
                    {
                        Monitor.Exit( buffer.SyncRoot );
                    }
                }
            }
        }

        /// <summary>
        /// Returns the lenght bytes after the first start bytes and consumes both, advancing the read
        /// pointer by start + lenght. Returns null if the lock is not taken.
        /// </summary>
        public byte[ ] BytesFromBuffer( int start, int lenght )
        {
            byte[ ] app = null;
            // Only lenght is bounded here; the caller must keep start + lenght within n_bytes,
            // since the count drops by that sum.
            if( lenght <= capacity )
            {
                bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
                try
                {
                    if( lock_taken )
                    {
                        // Allocated only once the lock is held, so a timeout leaves app null.
                        app = new byte[ lenght ];
                        for( int i = 0; i < lenght; i++ )
                        {
                            app[ i ] = buffer[ ( pos_to_read + start + i ) % capacity ];
                        }
                        pos_to_read = ( pos_to_read + start + lenght ) % capacity;
                        n_bytes -= start + lenght;
                    }
                }
                catch( Exception )
                {
                    app = null;
                }
                finally
                {
                    if( lock_taken )
                    {
                        Monitor.Exit( buffer.SyncRoot );
                    }
                }
            }
            return ( app );
        }

        /// <summary>
        /// Copies lenght bytes after the first start into dest from dest_start and consumes both.
        /// Unlike BytesFromBuffer, it requires start + lenght ≤ n_bytes and otherwise leaves dest
        /// untouched.
        /// </summary>
        public void BytesFromBufferToArray( byte[ ] dest, int dest_start, int start, int lenght )
        {
            if( start + lenght <= n_bytes )
            {
                bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
                try
                {
                    if( lock_taken )
                    {
                        for( int i = 0; i < lenght; i++ )
                        {
                            dest[ i + dest_start ] = buffer[ ( pos_to_read + start + i ) % capacity ];
                        }
                        pos_to_read = ( pos_to_read + start + lenght ) % capacity;
                        n_bytes -= start + lenght;
                    }
                }
                catch( Exception )
                {
                    return;
                }
                finally
                {
                    if( lock_taken )
                    {
                        Monitor.Exit( buffer.SyncRoot );
                    }
                }
            }
        }

        /// <summary>
        /// Drains every unread byte into a new array; an empty queue gives a zero-length array and
        /// a lock timeout gives null.
        /// </summary>
        public byte[ ] BytesFromBuffer( )
        {
            byte[ ] app = null;
            bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
            try
            {
                if( lock_taken )
                {
                    app = new byte[ n_bytes ];
                    for( int i = 0; i < n_bytes; i++ )
                    {
                        app[ i ] = buffer[ ( pos_to_read + i ) % capacity ];
                    }
                    pos_to_read = ( pos_to_read + n_bytes ) % capacity;
                    n_bytes = 0;
                }
            }
            catch( Exception )
            {
                app = null;
            }
            finally
            {
                if( lock_taken )
                {
                    Monitor.Exit( buffer.SyncRoot );
                }
            }
            return ( app );
        }

        /// <summary>
        /// Copies like BytesFromBuffer(start, lenght) but leaves both indices and the count
        /// unchanged.
        /// </summary>
        public byte[ ] BytesFromBufferWithoutConsumption( int start, int lenght )
        {
            byte[ ] app = null;
            if( lenght <= capacity )
            {
                bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
                try
                {
                    if( lock_taken )
                    {
                        app = new byte[ lenght ];
                        for( int i = 0; i < lenght; i++ )
                        {
                            app[ i ] = buffer[ ( pos_to_read + start + i ) % capacity ];
                        }
                    }
                }
                catch( Exception )
                {
                    app = null;
                }
                finally
                {
                    if( lock_taken )
                    {
                        Monitor.Exit( buffer.SyncRoot );
                    }
                }
            }
            return ( app );
        }

        /// <summary>
        /// Consumes start + length bytes and decodes the last length of them as ASCII, where bytes
        /// above 0x7F become '?'.
        /// </summary>
        public string StringFromBufferExt(int start, int length )
        {
            byte[ ] app = this.BytesFromBuffer( start, length );
            return ( Encoding.ASCII.GetString( app ) );
        }

        /// <summary>
        /// Non-consuming read of end characters starting pos bytes past the read position. The
        /// guards require end &gt; pos and end + pos &lt; n_bytes. For example, pos 2 and end 4
        /// with 10 bytes held gives offsets 2 to 5. Failing a guard returns null; a lock timeout
        /// returns an empty string.
        /// </summary>
        public string StringFromBuffer( int pos, int end )
        {
            string app = null;
            if( end > pos )
            {
                if( ( end + pos ) < n_bytes )
                {
                    app = "";
                    bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
                    try
                    {
                        if( lock_taken )
                        {
                            for( int i = 0; i < end; i++ )
                            {
                                int dir = ( pos_to_read + pos + i ) % capacity;
                                app = app + Encoding.ASCII.GetString( new byte[ ] { buffer[ dir ] } );
                            }
                        }
                    }
                    catch( Exception )
                    {
                        
                    }
                    finally
                    {
                        if( lock_taken )
                        {
                            Monitor.Exit( buffer.SyncRoot );
                        }
                    }

                    return ( app );
                }
                else
                {
                    return ( null );
                }
            }
            else
            {
                return ( null );
            }
        }

        /// <summary>
        /// Decodes all unread bytes as ASCII without consuming them.
        /// </summary>
        public string StringFromBufferFullWithoutConsumption( )
        {
            byte[ ] app = this.BytesFromBufferWithoutConsumption( 0, n_bytes );
            return ( Encoding.ASCII.GetString( app ) );
        }

        /// <summary>
        /// Drains all unread bytes into an ASCII string; returns null when the queue is empty.
        /// </summary>
        public string StringFromBufferFull( )
        {
            string app = null;
            if( n_bytes > 0 )
            {
                bool lock_taken = Monitor.TryEnter( buffer.SyncRoot, 300 );
                try
                {
                    if( lock_taken )
                    {
                        // Contiguous case: the data ends before the array end, so read moves
                        // forward without wrapping.
                        if( ( pos_to_read + n_bytes ) < capacity )
                        {
                            app = Encoding.ASCII.GetString( buffer, pos_to_read, n_bytes );
                            pos_to_read += n_bytes;
                            n_bytes = 0;
                        }
                        else
                        {
                            // Wrapped case, including data ending exactly at the array end. With
                            // capacity 10, read 7 and 5 bytes, it takes 3 bytes from 7–9 and
                            // bytes_rest 2 from 0–1, and read becomes 2. With 3 bytes, bytes_rest
                            // is 0 and read becomes 0.
                            int bytes_rest = n_bytes - ( capacity - pos_to_read );
                            app = Encoding.ASCII.GetString( buffer, pos_to_read, ( capacity - pos_to_read ) );
                            app = app + Encoding.ASCII.GetString( buffer, 0, bytes_rest );
                            pos_to_read = bytes_rest;
                            n_bytes = 0;
                        }
                    }
                }
                catch( Exception )
                {
                    
                }
                finally
                {
                    if( lock_taken )
                    {
                        Monitor.Exit( buffer.SyncRoot );
                    }
                }

                return ( app );
            }
            else
            {
                return ( null );
            }
        }
    }
}
