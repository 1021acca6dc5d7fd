/*
 * Builds a batch settlement from the stored detail records and sends it as a sequence of packets,
 * checking each response. SubmitBatch validates the four required credentials and computes the
 * batch total first, because the header embeds that total and the record count. It then queues two
 * headers (the requested action, then action 7), one packet per detail record, and a trailer. Only
 * the first packet is sent with isFirst set. Errors and raw packet traffic go to the owning SOL
 * when the host is one.
 */
using System;
using vi.vi;
using vk;
using Payment.Secure;
namespace landeRia
{
internal sealed class SDL : SDW
{
private SOL owner;
private int batchNumber;
private SPC detailRecords = new SPC();
internal vj Y = new vj();
internal vt dds = new vt();
internal vt b = new vt();
public SDL( object host, object context ) : base( host, context )
{
try
{
// Any vC thrown while resetting state is ignored, so construction still finishes.
TB();
}
catch ( vC )
{
}
if ( host is SOL )
{
owner = ( SOL )host;
}
dfk = true;
}
public override void B( int code, string message )
{
if ( owner != null ) owner.FireError( code, message );
}
public override void BU( byte[] data )
{
if ( owner != null ) owner.FireDataPacketIn( data );
}
public override void Bc( byte[] data )
{
if ( owner != null ) owner.FireDataPacketOut( data );
}
/// <summary>
/// Keeps name/value pairs in parallel lists; A adds each pair by matching index before every send.
/// </summary>
public override void T( string name, string value, string arg3, string arg4, string arg5, bool arg6 )
{
dds.t(name);
this.b.t(value);
}
public SPC XI() {
return detailRecords;
}
private int DetailCount() {
return detailRecords.Count;
}
/// <summary>
/// A bad index or a record that is not an SDP yields "", which WriteDetailRecords then rejects as
/// empty.
/// </summary>
private string GetDetailAggregate( int index )
{
try
{
return ( ( SDP )detailRecords[index] ).j();
}
catch ( System.Exception )
{
return "";
}
}
public int XX( int value )
{
// The header writes this value zero-padded to six digits.
if ( value < 1 || value > 999 ) throw new vC( 511, "BatchNumber must be between 1 and 999, inclusive." );
batchNumber = value;
return 0;
}
public int XX() {
return batchNumber;
}
/// <summary>
/// Adds each record's amount in cents, subtracting records whose WD() is 6, and formats the sum as
/// units.cents.
/// </summary>
public string Xv()
{
Y.A();
vj amountText = new vj();
long totalCents = 0L;
SAh record = new SAh();
int cents;
for ( int i = 0; i < DetailCount(); i++ )
{
record.UX( GetDetailAggregate( i ) );
amountText.TI( record.Wy() );
int amount = amountText.h() * 100;
amountText.GJ( amountText.TD( '.' ) + 1 );
amount += amountText.h();
if ( record.WD() == 6 ) totalCents -= amount; else totalCents += amount;
}
// With -50 cents, totalCents/100 is 0, so printing that 0 would lose the sign; "-0" is written and
// the result is "-0.50".
if ( totalCents < 0L && totalCents/100L == 0L ) Y.TI( "-0" ); else Y.TL( totalCents/100L );
Y.TX( '.' );
cents = ( int )( totalCents%100L );
if ( cents < 0 ) cents *= -1;
// Pads one-digit cents, so 5 cents gives "0.05".
if ( cents < 10 ) Y.TX( '0' );
Y.TJ( cents );
return Y.K();
}
public override void TB()
{
base.TB();
batchNumber = 1;
if ( Y != null ) Y.A();
if ( detailRecords != null ) detailRecords.Clear();
}
public override int BQ()
{
if ( TL( XM() ) == 0 ) throw new vC( 593, "You must set a MerchantNumber." );
if ( TL( XQ() ) == 0 ) throw new vC( 593, "You must set a TerminalNumber." );
if ( TL( XZ() ) == 0 ) throw new vC( 593, "You must set a UserId." );
if ( TL( XS() ) == 0 ) throw new vC( 593, "You must set a Password." );
return 0;
}
public int Xr()
{
return SubmitBatch( 6 );
}
private int SubmitBatch( int action )
{
vt packets = new vt();
BZ();
dX( action );
// Validation runs before Xv and any packet is built, so a missing credential stops the call before
// anything is sent.
BQ();
string total = Xv();
this.WriteBatchHeader( packets, total, action );
this.WriteBatchHeader( packets, total, 7 );
WriteDetailRecords( packets );
WriteBatchTrailer( packets );
vs( "1.1" );
Ig( true );
A( packets.s( 0 ), packets.O( 0 ), true );
for ( int i = 1; i < packets.P(); i++ )
{
A( packets.s( i ), packets.O( i ), false );
}
return fW();
}
public int A( string data, int length, bool isFirst )
{
Tf( false, isFirst );
SPU packet;
if ( dds.P() > 0 ) {
for ( int i = 0; i < dds.P(); i++ ) {
K( dds.s(i), this.b.s(i) );
}
}
Ty( data, length );
packet = new SPU();
packet.w( data );
if ( dew ) Ij( packet ); else TX( packet.BB(), packet.Bv() );
// The finally block stores the response in deq and hands it to TD or TB even when the read throws.
// On failure, the error text and headers are added to the message.
lock( ((vU)this).L ) {
try {
If( Xc() );
} catch ( vC ex ) {
if ( fQ().Length > 0 ) {
throw new vC( ex.W(), ex.j() + " - " + fQ() + "\n\nResponse Headers:\n" + iN() );
}
throw new vC( ex );
}
finally {
deq.w( fQ() );
if ( dew ) TD( deq.BB(), deq.Bv() ); else TB( deq.BB(), deq.Bv() );
}
}
return Xy( isFirst );
}
private int WriteBatchHeader( vt packets, string total, int action )
{
deb = action;
dC( 1 );
SPU packet = new SPU();
this.Um( packet );
// For batch 12 with 3 records, this writes "000012", "000", "0", "000003", then the total.
packet.e( XX(), 6, '0' );
packet.P( "000" );
packet.Y( '0' );
packet.e( DetailCount(), 6, '0' );
packet.P( total );
packet.b( 28 );
packet.O( this.vk(), 23, ' ' );
packet.b( 28 );
packet.P( "00000000" );
Id( packet );
return packets.C( packet.BI(), packet.Bv() );
}
private int WriteDetailRecords( vt packets )
{
int result = 0;
SPU packet = new SPU();
SAh record = new SAh();
for ( int i = 0; i < DetailCount(); i++ )
{
string aggregate = GetDetailAggregate( i );
if ( ( object )aggregate == null ) throw new vC( 593, "The detail record aggregate at index " + i.ToString() + " is null." );
if ( TL( aggregate ) == 0 )
{
vj message = new vj();
message.TI( "The detail record aggregate at index " );
message.TJ( i );
message.A( " is empty." );
throw new vC( 593, message.K() );
}
packet.BX();
record.UX( aggregate );
record.Un( packet );
packets.C( packet.BI(), packet.Bv() );
}
return result;
}
private int WriteBatchTrailer( vt packets )
{
SPU packet = new SPU();
packet.b( 2 );
packet.P( "000" );
packet.P( "000" );
packet.Y( 'F' );
packet.P( "00000000" );
packet.P( "55" );
packet.b( 3 );
return packets.C( packet.BI(), packet.Bv() );
}
internal int Xy( bool isFirst )
{
// A response whose first byte is 6 counts as success. Otherwise IK parses it into deg, TJ and deo.
if ( deq.PP(0) == 6 ) return 0; else
{
IK( deq );
vj message = new vj();
message.TI( "Error received from Paymentech server: [" );
message.A( TJ.K() );
message.A( "] " );
message.A( deo.K() );
message.A( "." );
if ( deg.Tf( "E" ) )
{
if ( isFirst || !Tv() ) throw new vC( 601, message.K() ); 
throw new vC( 601, message.K() );
}
else if ( deg.Tf( "A" ) )
{
// A "000" code means the batch was already settled. This is reported only for the first packet;
// later packets return 0.
if ( TJ.TH( "000" ) )
{
if ( isFirst ) throw new vC( 602, "You already submitted this batch settlement. The information relevant to the previously settled batch has been returned in the Response." );
return 0;
}
else if ( TJ.TH( "901" ) )
{
if ( isFirst && ( deo.TH( "DUP BATCH NUM" ) || deo.TH( "DUPLICATE BATCH ERROR") ) )
{
if ( isFirst ) throw new vC( 602, "You already submitted this batch settlement. The information relevant to the previously settled batch has been returned in the Response." );
return 0;
}
}
}
else throw new vC( 601, "Unrecognized authorization response code.");
return 0;
}
}
}
}
