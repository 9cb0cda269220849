using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using UnityEngine;
using System.Text;

namespace AssemblyCSharp
{
    public class CSocket
    {
        private const int BUFFER_SIZE = 1024;

        private Socket	             thisSocket;
        private bool disposed      = false;

        // Data buffer for incoming data.
        private byte[] dataBuffer = new byte[BUFFER_SIZE];

        // Keeps the bytes of a character split between two reads until the rest arrives.
        private Decoder decoder = Encoding.UTF8.GetDecoder();

        // CallBack function for async calls to receive.
        public AsyncCallback pfnWorkerCallBack;
        
        // CallBack function for async calls to send.
        public AsyncCallback pfnSendCallBack; 

        // Client used to communicate with this client
        protected Socket clientSocket;
        protected Client client;

        // Lock to make sure that at a time only one thread is processing received data
        protected object lockSocket = new object(); 
        protected bool isAcceptCallback = true;
        protected StringBuilder sb = new StringBuilder();
        readonly string endMsgString = "ENDMSG";

        [DllImport("Kernel32")]
        private static extern bool CloseHandle( IntPtr handle );

        public CSocket( Client _client, Socket socket )
        {
            client = _client;
            clientSocket = socket;
        }

        public Socket ClientSocket
        {
            get
            {
                return clientSocket;
            }
            set
            {
                lock (this)
                {
                    clientSocket = value;    
                }
            }
        }
        /// <summary>
        /// This function is used for emergency shutdown of clientManager
        /// </summary>
        public void setClientNull()
        {
            client = null;
        }
        public virtual void StartActivity()
        {
            //Start receiving data asynchronously.
            WaitForData( clientSocket);
        }

        /// <summary>
        /// Marks the client as no longer alive and closes the connection, if it is still the
        /// client's own.
        /// </summary>     
        public void Disconnect()
        {
            if (client != null)
            {
                client.IsAlive = false;
                if (client.CSocket == this)
                {
                    client.getSocketDisConected();
                }
            }
            
        }
        // CallBack when socket finished sending the given data
        //Here is the call to complete the asynchronous send.
        protected void EndSend( IAsyncResult result )
        {
            if (result != null)
            {
                try
                {
                    Socket clientSocket = (Socket)result.AsyncState;
                    clientSocket.EndSend(result);
                    if (result != null)
                    {
                        result.AsyncWaitHandle.Close();
                    }
                }
                catch (Exception ex)
                {

                    if (!ClientSocket.Connected)
                    {
                        Disconnect();
                    }

                }
            }
        }
        /// <summary>
        /// This is event to start receiving data.
        /// When you have data use call back to process
        /// When data comes call back OnDataReceived function
        /// </summary>
        /// <param name="socket"></param>
        private void WaitForData( Socket socket)
        {
            try
            {
                if  ( pfnWorkerCallBack == null)
                {
                    pfnWorkerCallBack = new AsyncCallback (OnDataReceived);
                     
                }
                if (!ClientSocket.Connected)
                {
                    Disconnect();
                }
                else
                {
                    if (client != null)
                    {
                        socket.BeginReceive(dataBuffer, 0, dataBuffer.Length, SocketFlags.None, pfnWorkerCallBack, socket);
                    }
                }
                    
            }
            catch (Exception ex)
            {

                if (!ClientSocket.Connected)
                {
                    Disconnect();
                }

            }
        }

        public bool GetisAcceptCallback()
        {
            return isAcceptCallback;
        }
        private string GetStringBuilder()
        {
            
            lock (sb)
            {
                return sb.ToString();
            }
        }
        private void SetStringBuilder(string szData)
        {
            
            lock (sb)
            {
                sb.Append(szData);
            }
        }
        private void addMessage(List<BodyParser> messages)
        {
            try
            {            
                client.ExecutorMessages(messages);           
            }
            catch (System.Exception ex)
            {
                
            }
        }
        /// <summary>
        ///  Callback Function when message recived from remote-client 
        ///  After add message clear buffer and wait for another data
        ///  
        ///  Note :- given call back of socket is called asynchronously so make sure
        ///  you dont call it twice from different thread
        /// </summary>
        /// <param name="asyn"></param>
        public virtual   void OnDataReceived(IAsyncResult asyn)
        {

            try
            {
                lock (lockSocket)
                {

                    // Complete the BeginReceive() asynchronous call by EndReceive() method
                    // which will return the number of characters written to the stream 
                    // by the remote client
                    Socket clientSocket = (System.Net.Sockets.Socket)asyn.AsyncState;
                    int  iRx = 0;
                    if (!ClientSocket.Connected)
                    {
                        Disconnect();
                    }
                    else
                    {
                        iRx = clientSocket.EndReceive(asyn);
                    }


                    if (iRx > 0)
                    {

                        // Finished receiving the requested data, convert it to string
                       
                        char[] chars = new char[decoder.GetCharCount(dataBuffer, 0, iRx)];
                        decoder.GetChars(dataBuffer, 0, iRx, chars, 0);
                        string szData = new string(chars);

                        SetStringBuilder(szData);

                    }
                    else
                    {
                        // Zero bytes: the server closed the connection.
                        Disconnect();
                        return;
                    }
                
                    //Start listening to the data asynchronously again
                    WaitForData(ClientSocket);

                     string szDataFinalStringLoop  = GetStringBuilder();
                     string[] separators =  {endMsgString};
                    string[] parts = szDataFinalStringLoop.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                    if (szDataFinalStringLoop.Contains(endMsgString))
                    {
                        string szFinalPacket = String.Empty;
                        lock (sb)
                        {
                            sb.Length = 0;

                        }
                        int completeParts = szDataFinalStringLoop.EndsWith(endMsgString) ? parts.Length : parts.Length - 1;
                        for (int i = 0; i  < completeParts ; i++)
                        {
                            szFinalPacket = szFinalPacket + parts[i] + endMsgString;
                        }
                        if (!szDataFinalStringLoop.EndsWith(endMsgString))
                        {                           
                            SetStringBuilder(parts[completeParts]);
                            

                        }
                        List<BodyParser> packets = getPackets(ref szFinalPacket);

                        if (packets != null)
                        {
                            addMessage(packets);
                        }

                    }

                }

                if (asyn != null)
                {

                    // close the wait handle
                    asyn.AsyncWaitHandle.Close();

                }




            }
            catch (Exception ex)
            {

                if (!ClientSocket.Connected)
                {
                    Disconnect();
                }
                
            }

        }
      
        public void Dispose()
        {
           Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        protected virtual void Dispose(bool disposing)
        {

            if (!disposed)
            {
                disposed = true;
            }
        }
        
        ~CSocket()
        {
            ClientSocket.Close();
            Dispose(true);
            System.GC.Collect();
        }
        /// <summary>
        /// This function is used to close the CSocket ClientSocket
        /// </summary>
        /// <param name="asyn"></param>
        public void AcceptCallback(IAsyncResult asyn)
        {
            
            asyn.AsyncWaitHandle.Close();
            ClientSocket.Close();
            Dispose(false);
            System.GC.Collect();            
        }
        /// <summary>
        /// This function is used by ClientManager to disconnect and close the socket
        /// </summary>
        /// <param name="asyn"> As result at BeginDisconnect method</param>
        
        public void AcceptCallbackClientManagerCall(IAsyncResult asyn)
        {
            
            try
            {
                ClientSocket.Disconnect(false);
                isAcceptCallback = false;

                Dispose(false);
                if (asyn != null)
                {
                    
                    asyn.AsyncWaitHandle.Close();
                }
                
                
                ClientSocket.Close();
                return;
            }
            catch (Exception e)
            {
                ClientSocket.Close();
                return;            
            }
            finally
            {
                System.GC.Collect();
                
            }
        }
        //it return list of packets and remove them from buffer
        protected virtual List<BodyParser> getPackets(ref string  bufferInput)
        {

            List<BodyParser> Packets = new List<BodyParser>();

            int endMsgLength = endMsgString.Length;
            int startPos = 0;
            int endPos = bufferInput.IndexOf(endMsgString, startPos);
            int lastPos = -1;


            while (endPos != -1)
            {
                //for message 'MSG'
                string szpackets = bufferInput.Substring(startPos, endPos + endMsgLength - startPos);
                Packets.Add(new BodyParser(szpackets));
                startPos = endPos + endMsgLength;
                lastPos = startPos;
                if (startPos < bufferInput.Length)
                {
                    endPos = bufferInput.IndexOf(endMsgString, startPos);
                }
                else
                {
                    endPos = -1;
                }


            }


            //removing packets from buffer
            if (lastPos != -1 && lastPos != bufferInput.Length)
            {
                bufferInput =bufferInput.Substring(lastPos);
            }

            if (lastPos == bufferInput.Length)
            {
                bufferInput = string.Empty;
            }

            return Packets;

        }

        
    }
}
