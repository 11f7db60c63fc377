/*
 * Drives stage controllers over one serial port. Each command is the address, the command text and
 * CRLF, and each query reads back one line. Open must run first, since Send and Query throw while
 * the port is closed. Motion calls send a command and then poll the status code until the target
 * state appears or the timeout passes.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Threading;

namespace Weldetec.Support
{
    public class TestSMCSupport
    {
        public static string[] GetPortNames()
        {
            return System.IO.Ports.SerialPort.GetPortNames();
        }
        public void Open(string comPort)
        {
            // The port runs at 57600 baud, 8 data bits, no parity and one stop bit, and any read
            // or write blocks for at most 2000 ms.
            NEWPORTsession = new SerialPort();
            NEWPORTsession.PortName = comPort;
            NEWPORTsession.BaudRate = 57600;
            NEWPORTsession.DataBits = 8;
            NEWPORTsession.Parity = Parity.None;
            NEWPORTsession.StopBits = StopBits.One;
            NEWPORTsession.Handshake = Handshake.None;
            NEWPORTsession.ReadTimeout = 2000;
            NEWPORTsession.WriteTimeout = 2000;
            NEWPORTsession.Open();
        }

        public void Shutdown()
        {
            // After Shutdown the field is null, so IsOpen returns false and Send and Query throw
            // until Open runs again.
            if (NEWPORTsession != null)
            {
                if (NEWPORTsession.IsOpen)
                {
                    NEWPORTsession.Close();
                }
                NEWPORTsession = null;
            }
        }

        public bool IsOpen()
        {
            bool bIsOpen = false;
            if (NEWPORTsession != null)
            {
                if (NEWPORTsession.IsOpen)
                {
                    bIsOpen = true;
                }
            }
            return bIsOpen;
        }

        public void Send(int address, string command)
        {
            if ((NEWPORTsession != null) && (IsOpen() == true))
            {
                // With address 1 and command "OR", the line sent is "1OR\r\n".
                NEWPORTsession.Write(address.ToString() + command + "\r\n");
            }
            else
            {
                throw new Exception("COM port not open, choose COM port or check if stages on.");
            }
        }

        public string Query(int address, string question)
        {
            string rVal = string.Empty;
            if ((NEWPORTsession != null) && (IsOpen() == true))
            {
                NEWPORTsession.Write(address.ToString() + question + "\r\n");
                // ReadLine blocks until a newline arrives or the 2000 ms read timeout passes.
                rVal = NEWPORTsession.ReadLine();
            }
            else
            {
                throw new Exception("COM port not open, choose COM port or check if stages on.");
            }
            return rVal;
        }

        public void Wait(int address, int state, double seconds)
        {
            int currentState;
            DateTime T0 = DateTime.Now;

            // Polls with no pause. The timeout is checked before each status query, so the wait
            // can run past the limit by up to one query's time.
            do
            {
                DateTime TNow = DateTime.Now;
                TimeSpan elapsed = TNow - T0;
                if (elapsed.TotalSeconds > seconds) throw new Exception("Wait timed out");
                currentState = this.Status(address);
            }
            while (currentState != state);
        }

        public int Status(int address)
        {
            string status = this.Query(address, "TS");
            // A reply of "1TS000033" gives "33" here, read as hex 0x33 = 51. The fixed offset fits
            // a one-digit address.
            int iStatus = Convert.ToInt32(status.Substring(7, 2), 16); //State is coded in 7:8 substring
            return iStatus;
        }

        public void Home(int address)
        {
            int status = this.Status(address);
            // From state 50 or 51, homing only moves the stage to position 0 and skips the reset
            // and home search.
            if (status == 50 || status == 51)
            {
                this.MoveAbs(address, 0);
            }
            else
            {
                this.Send(address, "RS");
                System.Threading.Thread.Sleep(6000);
                // This status reply, read after the fixed 6 s pause, is discarded.
                this.Query(address, "TS");

                this.Send(address, "OR");
                this.Wait(address, 50, 10);  //50 - reached home   
            }
        }

        public void MoveRelative(int address, double position)
        {
            // Uses five decimals and the invariant culture, so 1.5 is sent as "PR1.50000" under
            // any locale.
            this.Send(address, String.Format(CultureInfo.InvariantCulture, "PR{0:F5}", position));
            this.Wait(address, 51, 10);  //51 - ready   
        }

        public void MoveAbs(int address, double position)
        {
            this.Send(address, String.Format(CultureInfo.InvariantCulture, "PA{0:F5}", position));
            this.Wait(address, 51, 10);  //51 - ready
        }

        public double GetPosition(int address)
        {
            string pos = this.Query(address, "TP");
            // Drops the address and "TP" echo; the controller's reply has a dot decimal.
            return Convert.ToDouble(pos.Substring(3), CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Null whenever no port is open.
        /// </summary>
        SerialPort NEWPORTsession = null;
        
    }
}
