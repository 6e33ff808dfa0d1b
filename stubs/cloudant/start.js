// Stand-in for the game's Cloudant database: starts pouchdb-server in memory on
// 127.0.0.1:5984, creates the database matchpuzzle and stores the shipped puzzle list
// (Resource/GameInfo/NumberPuzzle.json) there as the document puzzles.
// Usage: npm --prefix stubs/cloudant start, then set CLOUDANT_URL=http://127.0.0.1:5984/
const { spawn } = require('child_process');
const fs = require('fs');
const path = require('path');

const base = 'http://127.0.0.1:5984/';
const puzzleFile = path.join(__dirname, '..', '..', '002_WPFMatchPuzzle', 'src', 'Resource', 'GameInfo', 'NumberPuzzle.json');

const server = spawn(process.execPath,
    [require.resolve('pouchdb-server/bin/pouchdb-server'), '--in-memory', '--host', '127.0.0.1', '--port', '5984'],
    { cwd: __dirname, stdio: 'inherit' });
server.on('exit', code => process.exit(code === null ? 1 : code));
for (const signal of ['SIGINT', 'SIGTERM']) {
    process.on(signal, () => server.kill());
}

async function load() {
    for (let i = 0; ; i++) {
        try {
            await fetch(base);
            break;
        } catch (e) {
            if (i === 100) throw e;
            await new Promise(resolve => setTimeout(resolve, 200));
        }
    }
    await fetch(base + 'matchpuzzle', { method: 'PUT' });
    const response = await fetch(base + 'matchpuzzle/puzzles', {
        method: 'PUT',
        headers: { 'Content-Type': 'application/json' },
        body: fs.readFileSync(puzzleFile, 'utf8')
    });
    if (!response.ok) throw new Error('storing puzzles: ' + response.status);
    console.log('matchpuzzle/puzzles stored; Cloudant stand-in ready on ' + base);
}

load().catch(e => {
    console.error(e);
    server.kill();
});
